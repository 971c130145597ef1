namespace Sage.Security.Service
{
	/// <summary>
	/// The well known accounts a service can run under.
	/// </summary>
	public enum ServiceAccountType
	{
		LocalServiceAccount,
		LocalSystemAccount,
		NetworkServiceAccount,
		UserDomainAccount
	}
}
