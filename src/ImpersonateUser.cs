using System;
using System.Security.Permissions;
using System.Security.Principal;
using Sage.PInvoke;


namespace Sage.Security
{
	/// <summary>
	/// Logs on the given account and impersonates it on the current thread until EndImpersonation
	/// or Dispose.
	/// </summary>
	public class ImpersonateUser : IDisposable
	{
		#region Constructors/Destructors
		
		/// <summary>
		/// Kept private so an instance always carries credentials.
		/// </summary>
		private ImpersonateUser()
		{
		}

		public ImpersonateUser(
			string DomainName, string UserName, string Password)
		{
            _domainName = DomainName;
            _userName = UserName;
            _password = Password;
			// A zero handle means no token is held; EndImpersonation closes only a non-zero
			// handle.
			this._tokenHandle = new IntPtr(0);
		}

		#endregion
		
		#region Getter

		/// <summary>
		/// Turns a Win32 error code into the system message text, and throws if the system has no
		/// text for that code.
		/// </summary>
		private static string GetErrorMessage(int errorCode)
		{
			int FORMAT_MESSAGE_ALLOCATE_BUFFER = 0x100;
			int FORMAT_MESSAGE_IGNORE_INSERTS = 0x200;
			int FORMAT_MESSAGE_FROM_SYSTEM = 0x1000;

			int messageSize = 255;

			//The Error Message that we get from the fomrat message will be
			//placed in lpMsgBuf
			String lpMsgBuf = "";

			//FormatMessageFlags contain whether we provide a buffer for
			//lpMsgBuf or we let FormatMessage create the buffer. In this
			//example well let FormatMessage do it for us.

			int dwFlags = FORMAT_MESSAGE_ALLOCATE_BUFFER |
				FORMAT_MESSAGE_FROM_SYSTEM |
				FORMAT_MESSAGE_IGNORE_INSERTS;

			//Value used to indicate where to find the message
			//(ie. from the system message table or a module like a DLL)
			//We are using NULL because we are looking for a System Table error msg.
			IntPtr Source = IntPtr.Zero;

			//If there are any inserts in the message (ie. like the variable
			//names in a string.Format) we'd pass them in this IntPtr array.
			IntPtr pArguments = IntPtr.Zero;

			int ret = Kernel32.FormatMessage(dwFlags,       //See above...
				ref Source,     //The message is a system message so set to NULL
				errorCode,      //The error code that were trying to find
				0,              //The Language ID, we'll use 0
				ref lpMsgBuf,   //lpMsgBuff - the message we get back
				messageSize,    //See above...
				pArguments);    //Used if an error message insert has values

			//If ret is NULL...there was an error
			if (ret == 0)
			{
				throw new Exception("Failed to format message for error code " + errorCode + ". ");
			}

			return lpMsgBuf;
		}

		#endregion
		
		#region Impersonation

		/// <summary>
		/// Every caller up the stack must be fully trusted before a logon is attempted.
		/// </summary>
		[PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
		public void BeginImpersonation()
		{
            // Any earlier impersonation is undone and its token closed first, so calling this
            // twice does not leak a handle.
            EndImpersonation();
            _tokenHandle = IntPtr.Zero;
			// NetworkClearText keeps the credentials in the logon session, so the impersonated
			// user can still reach network resources.
			bool returnValue = Advapi32.LogonUser(
                _userName, 
				_domainName, 
				_password, 
				Convert.ToInt32(WindowsLoginHelper.LogonTypes.NetworkClearText), 
				Convert.ToInt32(WindowsLoginHelper.LoginProviders.Default), 
				ref _tokenHandle);

			if (false == returnValue)
			{
				// The error is read straight after the failed call, before another call can
				// overwrite it.
				int win32ErrorCode = System.Runtime.InteropServices.Marshal.GetLastWin32Error();
				throw new Exception(GetErrorMessage(win32ErrorCode));
			}

			WindowsIdentity identity = new WindowsIdentity(_tokenHandle);
			// Impersonation applies only to the current thread, and Undo has to run on that same
			// thread.
			_impersonatedUser = identity.Impersonate();
		}


		public void EndImpersonation()
		{
			if(_impersonatedUser != null)
				_impersonatedUser.Undo();

            if (_tokenHandle != IntPtr.Zero)
            {
                Kernel32.CloseHandle(_tokenHandle);
                // Reset to zero so that a repeated call does not close the same handle again.
                _tokenHandle = IntPtr.Zero;
            }
		}

		// Public implementation of Dispose pattern callable by consumers.
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		#endregion

		#region Implementation of IDispose

		// Protected implementation of Dispose pattern.
		protected virtual void Dispose(bool disposing)
		{
			if (! _disposed)
			{
				// Only the impersonating thread can undo; the finalizer's thread just closes the token.
				if (! disposing)
					_impersonatedUser = null;
                EndImpersonation();				
			}

			// Marked as disposed on both paths, so cleanup runs at most once.
			_disposed = true;
		}



		/// <summary>
		/// Closes a token left open when Dispose was never called.
		/// </summary>
		~ImpersonateUser()
		{
			Dispose(false);
		}

		#endregion

		#region Member Variables

        WindowsImpersonationContext _impersonatedUser = null;
		
		IntPtr _tokenHandle ;
		
		bool _disposed = false;

		string _domainName;
		string _userName;
		string _password;

		#endregion
	}
}
