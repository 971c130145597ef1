/*
 * Exercises Sage.Security from the command line for one account and prints each result: hashing
 * with every hash function, password strength and generation, service account names, the
 * calling-assembly check, role checks and impersonation. Trace output goes to the console first,
 * so the library's trace messages appear between the results. Impersonation ends in finally inside
 * a using block, so the last identity printed is the process's own.
 */
using System;
using System.Diagnostics;
using System.Security.Principal;
using Sage.Security.Cryptography;
using Sage.Security.Service;
using Sage.Security.StrongPassword;

namespace Sage.Security.Example
{
	/// <summary>
	/// Runs each job of Sage.Security for a local account: Example.exe USER PASSWORD
	/// </summary>
	public static class Program
	{
		public static int Main(string[] args)
		{
			// Exactly two arguments are required; any other count prints usage and exits with code
			// 1.
			if (args.Length != 2)
			{
				Console.WriteLine("usage: Example.exe USER PASSWORD");
				return 1;
			}
			string user = args[0];
			string password = args[1];
			Trace.Listeners.Add(new ConsoleTraceListener());

			foreach (Hasher.HashFunction hashFunction in Enum.GetValues(typeof(Hasher.HashFunction)))
			{
				string hash = Hasher.ComputeHash(hashFunction, password);
				Console.WriteLine("{0} hash: {1}, validated: {2}", hashFunction, hash, Hasher.ValidateHash(hashFunction, password, hash));
			}

			try
			{
				new StrongPasswordObj(password);
				Console.WriteLine("Password strength: valid");
			}
			catch (StrongPasswordException exception)
			{
				Console.WriteLine("Password strength: {0}: {1}", exception.FailedRequirement, exception.Message);
			}

			Console.WriteLine("Generated strong password: " + StrongPasswordObj.GenerateStrongPassword().GetClearText());

			foreach (ServiceAccountType accountType in Enum.GetValues(typeof(ServiceAccountType)))
				Console.WriteLine("{0}: {1}", accountType, ServiceAccountDefs.GetNTAccountName(accountType));

			// Not wrapped in try, so a refusal ends the run with its exception before the role
			// checks.
			AssemblySecurityUtility.ValidateCallingAssembly();
			Console.WriteLine("Assembly check: passed");

			Console.WriteLine("Current user has admin rights: " + PrivilegeHelper.DoesCurrentUserHaveAdminRights());
			Console.WriteLine("{0} has admin rights: {1}", user, PrivilegeHelper.DoesUserHaveRights("", user, password, WindowsBuiltInRole.Administrator));

			using (ImpersonateUser impersonation = new ImpersonateUser("", user, password))
			{
				try
				{
					impersonation.BeginImpersonation();
					Console.WriteLine("Impersonating: " + WindowsIdentity.GetCurrent().Name);
				}
				catch (Exception exception)
				{
					Console.WriteLine("Impersonation failed: " + exception.Message);
				}
				finally
				{
					// Runs whether or not BeginImpersonation succeeded, and before the using block
					// disposes the object.
					impersonation.EndImpersonation();
				}
			}
			Console.WriteLine("After impersonation: " + WindowsIdentity.GetCurrent().Name);
			return 0;
		}
	}
}
