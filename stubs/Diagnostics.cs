// Stand-in for Sage.Diagnostics, an assembly outside this library: only the members that Sage.Security calls.
using System;
using System.Diagnostics;

namespace Sage.Diagnostics
{
	public static class ArgumentValidator
	{
		public static void ValidateNonNullReference(object argument, string name, string source)
		{
			if (argument == null)
				throw new ArgumentNullException(name, string.Format("{0}: {1} is null.", source, name));
		}
	}

	public static class InfoTrace
	{
		public static void WriteLine(object source, string message)
		{
			Trace.TraceInformation(message);
		}
	}

	public static class ErrorTrace
	{
		public static void WriteLine(object source, string message)
		{
			Trace.TraceError(message);
		}
	}
}
