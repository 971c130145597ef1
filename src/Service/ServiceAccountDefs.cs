namespace Sage.Security.Service
{
	/// <summary>
	/// This class defines standard OS account names used by services and support methods to
	/// get the service account settings for certain well known accounts.
	/// </summary>
	public class ServiceAccountDefs
	{
        /// <summary>
        /// Each name uses DOMAIN\account form; the backslash is escaped in the literal.
        /// </summary>
        private const string m_ntAuthoritySystemUser = "NT AUTHORITY\\SYSTEM";
        private const string m_ntAuthorityLocalServiceUser = "NT AUTHORITY\\LOCAL SERVICE";
        private const string m_ntAuthorityNetworkServiceUser = "NT AUTHORITY\\NETWORK SERVICE";
        private const string m_ntAuthorityAuthenticatedUsersServiceUser = "NT AUTHORITY\\Authenticated Users";

		/// <summary>
		/// Utility method to get the NT account associated with the service account type;
		/// </summary>
        public static string GetNTAccountName(ServiceAccountType accountType)
        {
            // This empty value is returned unchanged for any account type not listed below.
            string accountName = "";
			
            switch (accountType)
            {
				case ServiceAccountType.LocalServiceAccount :
				{
		            accountName = NTAuthorityLocalServiceUsername;
				}
                break;

				case ServiceAccountType.LocalSystemAccount :
				{
                    accountName = NTAuthoritySystemUsername;
				}
                break;

				case ServiceAccountType.NetworkServiceAccount :
				{
                    accountName = NTAuthorityNetworkServiceUsername;
				}
                break;

				// A domain user account maps to the Authenticated Users group name rather than to
				// one specific account.
				case ServiceAccountType.UserDomainAccount:
				{
                    accountName = NTAuthorityAuthenticatedUsersServiceUser;
				}
                break;
			}

            return accountName;
		}

        public static string NTAuthoritySystemUsername
        {
			get
			{ 
		        return m_ntAuthoritySystemUser;
			}
		}

        public static string NTAuthorityLocalServiceUsername
        {
			get
			{
	            return m_ntAuthorityLocalServiceUser;
			}
		}

        public static string NTAuthorityNetworkServiceUsername
        {
			get
			{ 
	            return m_ntAuthorityNetworkServiceUser;
			}
		}

        public static string NTAuthorityAuthenticatedUsersServiceUser
        {
            get
            {
                return m_ntAuthorityAuthenticatedUsersServiceUser;
            }
        }
    }	
}
