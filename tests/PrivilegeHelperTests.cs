/*
 * Checks role queries for the current user, assuming the tests run as root, and the trace lines
 * PrivilegeHelper writes for granted and missing roles.
 */
using System.Diagnostics;
using System.IO;
using System.Security.Principal;
using Xunit;

namespace Sage.Security.Tests
{
	public class PrivilegeHelperTests
	{
		[Fact]
		public void RootHasAdminRights()
		{
			Assert.True(PrivilegeHelper.DoesCurrentUserHaveAdminRights());
		}

		[Fact]
		public void MissingRightDumpsEveryRoleToTheTrace()
		{
			StringWriter trace = new StringWriter();
			TextWriterTraceListener listener = new TextWriterTraceListener(trace);
			Trace.Listeners.Add(listener);
			try
			{
				Assert.False(PrivilegeHelper.DoesCurrentUserHaveRights(WindowsBuiltInRole.Guest));
			}
			finally
			{
				// The listener is removed in finally so it does not collect trace output from
				// later tests.
				Trace.Listeners.Remove(listener);
			}

			Assert.Contains("User 'root' has rights for the 'Administrator' role.", trace.ToString());
			Assert.Contains("User 'root' does not have rights for the 'Guest' role.", trace.ToString());
		}
	}
}
