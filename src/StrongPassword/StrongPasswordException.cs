using System;

namespace Sage.Security.StrongPassword
{
	/// <summary>
	/// The user defined exception to indicate a failure to set the strong password. 
	/// </summary>
	public class StrongPasswordException:Exception
	{
		/// <summary>
		/// Constructor that has the failed requirement, mostly used internally.
		/// There is no public interface to set the FailedRequirement property.
		/// </summary>
		public StrongPasswordException(StrongPasswordRequirement failedRequirement, int minLength = StrongPasswordObj.m_minPasswordLength, int maxLength = StrongPasswordObj.m_maxPasswordLength):base(StrongPasswordException.CreateMessage(failedRequirement, minLength, maxLength))
		{
			// The length limits default to the constants in StrongPasswordObj. Those constants
			// must stay compile-time constants, because optional parameter values require it.
			m_failedRequirement = failedRequirement;
		}

		/// <summary>
		/// Property to indicate which requirement failed.
		/// </summary>
		public StrongPasswordRequirement FailedRequirement
		{
			get
			{
				return m_failedRequirement;
			}
		}


		// private member variables.
		private StrongPasswordRequirement	m_failedRequirement;

		/// <summary>
		/// Any requirement not listed below falls back to the generic "other" description.
		/// </summary>
		public static string CreateMessage(StrongPasswordRequirement failedRequirement, int minLength = StrongPasswordObj.m_minPasswordLength, int maxLength = StrongPasswordObj.m_maxPasswordLength)
		{
			string message = Strings.StrongPasswordOther_Description;
			switch(failedRequirement)
			{
				case StrongPasswordRequirement.NotNullOrEmpty:
				{
					message	= Strings.StrongPasswordEmpty_Description;
				}
				break;
		    
				case StrongPasswordRequirement.MaxLength:
				{
					// The limit fills the {0} placeholder in the resource text, so with the
					// defaults the message shows 255 here and 8 for the minimum.
					message	= string.Format(Strings.StrongPasswordMaxChars_Description , maxLength);
				}
				break;
				case StrongPasswordRequirement.MinLength:
				{
					message	= string.Format(Strings.StrongPasswordMinChars_Description , minLength);
				}
				break;
				case StrongPasswordRequirement.Digit:
				{
					message	= Strings.StrongPasswordDigit_Description;
				}
				break;
				case StrongPasswordRequirement.Lowercase:
				{
					message	= Strings.StrongPasswordLowerCase_Description;
				}
				break;
				case StrongPasswordRequirement.SpecialCharacter:
				{
					message	= Strings.StrongPasswordSpecialChar_Description;
				}
				break;
				case StrongPasswordRequirement.Uppercase:
				{
					message	= Strings.StrongPasswordUpperCase_Description;
				}
				break;
			}

			return message;
		}
	}
}
