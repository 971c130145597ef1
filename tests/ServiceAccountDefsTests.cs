/*
 * Pins the account name returned for each ServiceAccountType value; UserDomainAccount is expected
 * to map to the Authenticated Users group, not to a single account.
 */
using Sage.Security.Service;
using Xunit;

namespace Sage.Security.Tests
{
	public class ServiceAccountDefsTests
	{
		[Theory]
		[InlineData(ServiceAccountType.LocalServiceAccount, "NT AUTHORITY\\LOCAL SERVICE")]
		[InlineData(ServiceAccountType.LocalSystemAccount, "NT AUTHORITY\\SYSTEM")]
		[InlineData(ServiceAccountType.NetworkServiceAccount, "NT AUTHORITY\\NETWORK SERVICE")]
		[InlineData(ServiceAccountType.UserDomainAccount, "NT AUTHORITY\\Authenticated Users")]
		public void AccountTypeGivesItsNTAccountName(ServiceAccountType accountType, string accountName)
		{
			Assert.Equal(accountName, ServiceAccountDefs.GetNTAccountName(accountType));
		}
	}
}
