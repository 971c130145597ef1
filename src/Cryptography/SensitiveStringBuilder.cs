/*
 * Wraps clear text in a read-only SecureString behind ISensitiveString and gives it back as a
 * managed string on request.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Sage.Security.Cryptography
{
	/// <summary>
	/// Builds sensitive strings, which keep their text in a SecureString.
	/// </summary>
	public static class SensitiveStringBuilder
	{
		public static ISensitiveString Build(string clearText)
		{
			return new SensitiveString(clearText);
		}

		private class SensitiveString : ISensitiveString
		{
			public SensitiveString(string clearText)
			{
				// Each character is copied in and then the SecureString is frozen; a null
				// clearText throws at the foreach.
				foreach (char clearChar in clearText)
					m_secureString.AppendChar(clearChar);
				m_secureString.MakeReadOnly();
			}

			public string GetClearText()
			{
				IntPtr clearTextPtr = Marshal.SecureStringToGlobalAllocUnicode(m_secureString);
				try
				{
					return Marshal.PtrToStringUni(clearTextPtr);
				}
				finally
				{
					// The unmanaged copy is zeroed and freed in finally, even if building the
					// managed string fails.
					Marshal.ZeroFreeGlobalAllocUnicode(clearTextPtr);
				}
			}

			private SecureString m_secureString = new SecureString();
		}
	}
}
