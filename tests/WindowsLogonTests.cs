/*
 * Creates a real local account with useradd, chpasswd and userdel, then checks WindowsLoginHelper,
 * PrivilegeHelper and ImpersonateUser against it with the right password and a wrong one. The
 * xUnit class fixture makes one account for all tests in WindowsLogonTests and deletes it after
 * them, so the process must be allowed to add and remove users.
 */
using System;
using System.Diagnostics;
using System.Security.Principal;
using Xunit;

namespace Sage.Security.Tests
{
	/// <summary>
	/// A local account in group root, made for the logon tests as root and removed after them.
	/// </summary>
	public class LocalAccount : IDisposable
	{
		public const string UserName = "sagelogontest";
		public const string Password = "Logon-Test1";

		public LocalAccount()
		{
			// The tests expect this account to hold the Administrator role.
			Run("useradd", "-G root " + UserName, null);
			// chpasswd reads "name:password" from standard input.
			Run("chpasswd", "", UserName + ":" + Password);
		}

		public void Dispose()
		{
			Run("userdel", UserName, null);
		}

		private static void Run(string command, string arguments, string input)
		{
			ProcessStartInfo startInfo = new ProcessStartInfo(command, arguments) { UseShellExecute = false, RedirectStandardInput = true };
			using (Process process = Process.Start(startInfo))
			{
				process.StandardInput.Write(input);
				// Closing standard input ends the input so the command can finish before
				// WaitForExit; exit codes are not checked.
				process.StandardInput.Close();
				process.WaitForExit();
			}
		}
	}

	public class WindowsLogonTests : IClassFixture<LocalAccount>
	{
		[Fact]
		public void GetWindowsIdentityLogsTheUserOn()
		{
			Assert.Equal(LocalAccount.UserName, WindowsLoginHelper.GetWindowsIdentity(LocalAccount.UserName, "", LocalAccount.Password).Name);
			// A failed logon is expected to return null rather than throw.
			Assert.Null(WindowsLoginHelper.GetWindowsIdentity(LocalAccount.UserName, "", "wrong"));
		}

		[Fact]
		public void DoesUserHaveRightsChecksTheLoggedOnUser()
		{
			Assert.True(PrivilegeHelper.DoesUserHaveRights("", LocalAccount.UserName, LocalAccount.Password, WindowsBuiltInRole.Administrator));
			Assert.False(PrivilegeHelper.DoesUserHaveRights("", LocalAccount.UserName, "wrong", WindowsBuiltInRole.Administrator));
		}

		[Fact]
		public void ImpersonationSwitchesTheCurrentUserAndBack()
		{
			string processUser = WindowsIdentity.GetCurrent().Name;
			using (ImpersonateUser impersonation = new ImpersonateUser("", LocalAccount.UserName, LocalAccount.Password))
			{
				try
				{
					impersonation.BeginImpersonation();
					Assert.Equal(LocalAccount.UserName, WindowsIdentity.GetCurrent().Name);
				}
				finally
				{
					impersonation.EndImpersonation();
				}
			}
			Assert.Equal(processUser, WindowsIdentity.GetCurrent().Name);
		}

		[Fact]
		public void WrongPasswordFailsImpersonationWithTheLogonMessage()
		{
			using (ImpersonateUser impersonation = new ImpersonateUser("", LocalAccount.UserName, "wrong"))
			{
				// Assert.Throws requires the thrown type to be exactly Exception here, not a
				// subclass.
				Exception exception = Assert.Throws<Exception>(() => impersonation.BeginImpersonation());
				Assert.Equal("Logon failure: unknown user name or bad password.", exception.Message);
			}
		}
	}
}
