// Stand-in for Sage.PInvoke, an assembly outside this library: the Win32 declarations that Sage.Security calls.
// Under Mono they reach win32.c through dllmap.config.
using System;
using System.Runtime.InteropServices;

namespace Sage.PInvoke
{
	public static class Advapi32
	{
		[DllImport("advapi32.dll", SetLastError = true)]
		public static extern bool LogonUser(string lpszUsername, string lpszDomain, string lpszPassword,
			int dwLogonType, int dwLogonProvider, ref IntPtr phToken);
	}

	public static class Kernel32
	{
		[DllImport("kernel32.dll")]
		public static extern int FormatMessage(int dwFlags, ref IntPtr lpSource, int dwMessageId, int dwLanguageId,
			ref string lpBuffer, int nSize, IntPtr Arguments);

		[DllImport("kernel32.dll")]
		public static extern bool CloseHandle(IntPtr hObject);
	}
}
