using System;
using System.Security.Principal;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Sage.Diagnostics;
using System.Resources;


namespace Sage.Security
{
	/// <summary>
	/// Logs on a Windows System.
	/// <para>
	/// Generally used to validate the login and password with a Windows domain, WKS, or PDC.
	/// </para>
	/// <para>
	/// <seealso cref="WindowsLoginHelper.LoginProviders"/>
	/// </para>
	/// </summary>
	/// 
    public class WindowsLoginHelper
	{
		#region Externals
		/// <summary>
		/// The login mechanism that checks a Windows's security database.
		/// </summary>
		[DllImport("advapi32.dll", SetLastError=true)]
		private static extern bool LogonUser(
			string lpszUsername, 
			string lpszDomain, 
			string lpszPassword, 
			int dwLogonType, 
			int dwLogonProvider, 
			ref IntPtr phToken
			);

		/// <summary>
		/// Closes the system handle. Returns true on success.
		/// </summary>
		[DllImport("kernel32.dll", CharSet=CharSet.Auto)]
		private static extern bool CloseHandle(IntPtr handle);

		#endregion
	
		#region Logon Enums


		/// <summary>
		/// The kinds of logon that can be requested.
		/// </summary>
		public enum LogonTypes
		{
			/// <summary>
			/// These values are passed directly to LogonUser as the logon type, so the numbers must
			/// not change.
			/// </summary>
			Interactive	= 2,

			Batch		= 4,

			Network		= 3,

			Service		= 5,

			Unlock		= 7,

			/// <summary>
			/// This logon type preserves the name and password in the 
			/// authentication package, which allows the server to make 
			/// connections to other network servers while impersonating the 
			/// client. 
			/// </summary>
			NetworkClearText	= 8,
			
			/// <summary>
			/// This logon type allows the caller to clone its current token 
			/// and specify new credentials for outbound connections. The new
			/// logon session has the same local identifier but uses different 
			/// credentials for other network connections. 
			/// </summary>
			NewCredentials	= 9
		}

		/// <summary>
		/// Allows one to choose which kind of authentication service one 
		/// wishes to login with.
		/// </summary>
		public enum LoginProviders
		{
			/// <summary>
			/// Default enum value.
			/// </summary>
			Default		= 0
			,
			/// <summary>
			/// Windows 2000 login mechanism. This is the preferred login mechanism.
			/// </summary>
			WINNT50		= 3,
			
			/// <summary>
			/// Windows NT 4.0 login mechanism.
			/// </summary>
			WINNT40		= 2,
			
			/// <summary>
			/// Windows NT 3.5 login mechanism.
			/// </summary>
			WINNT35		= 1
		}
		#endregion

        #region Strong Password Object

		/// <summary>
		/// Result set for a strong password test.
		/// </summary>
		public enum StrongPasswordResults
		{
			/// <summary>
			/// Failed test.
			/// </summary>
			Failed			= 1,
			/// <summary>
			/// That passed the strong password test.
			/// </summary>
			Successful		= 0,
			/// <summary>
			/// The password was null.
			/// </summary>
			InvalidInput	= 2,
			/// <summary>
			/// Invalid minumum characters for a password (default is 8).
			/// </summary>
			InvalidMinChars	= 3,
			/// <summary>
			/// Invalid maximum characters for a password (default is 255).
			/// </summary>
			InvalidMaxChars	= 4
		}
		#endregion

		#region Getters

        /// <summary>
        /// On failure the error is logged and zero is returned instead of throwing. A non-zero
        /// token belongs to the caller, who must close it.
        /// </summary>
        public static IntPtr GetLoginToken(string username, string domain, string password)
        {
            IntPtr loginToken = IntPtr.Zero;

            // An interactive logon requires the account to hold the right to log on locally.
            bool result = LogonUser(
               username,
               domain,
                password,
               (int)LogonTypes.Interactive, 
               (int)LoginProviders.Default,
                ref loginToken);

            if (false == result)
            {
                // With SetLastError set on the import, the error code is read straight after the
                // call, before anything can overwrite it.
                int win32ErrorCode = Marshal.GetLastWin32Error();
                Win32Exception win32Exc = new Win32Exception(win32ErrorCode);

                // The logged text includes the user and domain but not the password.
                string message = String.Format("An error occurred while trying to get Logon token for '{0}, {1}': {2}", username, domain, win32Exc.Message);
                ErrorTrace.WriteLine(null, message);
            }

            return loginToken;
        }

        /// <summary>
        /// Returns null whenever the logon or the identity construction fails. Exceptions are
        /// logged, not rethrown.
        /// </summary>
        public static WindowsIdentity GetWindowsIdentity(string username, string domain, string password)
        {
            WindowsIdentity identity = null;

            IntPtr loginToken = WindowsLoginHelper.GetLoginToken(username, domain, password);
            if (loginToken != IntPtr.Zero)
            {
                try
                {
                    // WindowsIdentity duplicates the token, so the identity stays valid after the
                    // handle is closed below.
                    identity = new WindowsIdentity(loginToken);
                }
                catch (System.UnauthorizedAccessException uae)
                {
                    InfoTrace.WriteLine(null, string.Format("Unauthorized access for user '{0}': {1}", username, uae));
                }
                catch (System.Security.SecurityException se)
                {
                    InfoTrace.WriteLine(null, string.Format("Security exception for user '{0}': {1}", username, se));
                }
                catch (System.OutOfMemoryException oMem)
                {
                    ErrorTrace.WriteLine(null, oMem.Message);
                }
                catch (System.Exception exc)
                {
                    ErrorTrace.WriteLine(null, exc.Message);
                }
                finally
                {
                    // The token is closed whether or not the identity was created.
                    CloseHandle(loginToken);
                }
            }
            else
            {
                // Cannot placeably log an error.
                InfoTrace.WriteLine(null, string.Format("Failed to obtain a login token for user '{0}, {1}.'", username, domain));
            }

            return identity;

        }
		#endregion
	}
}
