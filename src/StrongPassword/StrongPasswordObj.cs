/*
 * Checks a candidate password against a fixed set of requirements (present, minimum and maximum
 * length, digit, lowercase, uppercase, and one of a listed set of special characters) and can
 * generate a random password that meets all of them. SetPassword clears earlier state, runs each
 * requirement through testAttribute, and records each result in a bit array indexed by the
 * requirement's enum value. It then throws StrongPasswordException naming one failed requirement.
 * The Has and Is properties, IsValidAttribute and IsStrongPasswordValid only read those stored
 * flags, so they reflect the last SetPassword call. GenerateStrongPassword feeds random hex text
 * through SetPassword and patches it with FixPassword until no exception is thrown.
 */
using System;
using System.Collections;
using System.Text;
using System.Text.RegularExpressions;
using Sage.Security.Cryptography;

namespace Sage.Security.StrongPassword
{
	///
	/// <summary>
	/// Utility class to test for the strength of passwords. This will be used extensively by the  
	/// AuthenticationCache and the AuthenticationManager classes to ensure that users have a required 
	/// level of password strength. 
	/// </summary>
	public class StrongPasswordObj
	{
        /// <summary>
        /// The default bounds are inclusive at both ends, so a password of exactly 8 or exactly 255
        /// characters passes. StrongPasswordException also uses these constants as its default
        /// arguments.
        /// </summary>
        internal const int m_minPasswordLength = 8;
        internal const int m_maxPasswordLength = 255;

		// Default constructor.
        public StrongPasswordObj()
		{
            // No password is stored here, so after Clear every requirement flag is false and
            // IsStrongPasswordValid returns false until SetPassword succeeds.
            m_currentMinPasswordLength = MinStrongPasswordLength;
            m_currentMaxPasswordLength = MaxStrongPasswordLength;

			Clear();
		}

        /// <summary>
        /// This uses the default bounds of 8 and 255.
        /// </summary>
        public StrongPasswordObj(string strongPassword)
            : this(strongPassword, StrongPasswordObj.m_minPasswordLength, StrongPasswordObj.m_maxPasswordLength)
        {
        }

        /// <summary>
        /// The length tests use these custom bounds, and they are passed into the exception
        /// message; because SetPassword runs here, a weak or empty password makes the constructor
        /// itself throw StrongPasswordException.
        /// </summary>
        public StrongPasswordObj(string strongPassword, int customMinPasswordLength, int customMaxPasswordLength)
        {
            m_currentMinPasswordLength = customMinPasswordLength;
            m_currentMaxPasswordLength = customMaxPasswordLength;
            Clear();
            SetPassword(strongPassword);
        }



        #region Static methods


        static private Regex m_strongPasswordRegex = new Regex(m_strongPasswordPattern);
        /// <summary>
        /// The special-character test accepts only characters in this string; the backslash counts
        /// as one escaped character, and characters such as '#', '&amp;' or a quote are not
        /// counted.
        /// </summary>
        static internal String m_strongPasswordSpecialChars = "()`~!@$%^*-+=|\\{}[]:;>,.?/_";

        /// <summary>
        /// This pattern requires at least eight characters, a lowercase and an uppercase letter,
        /// and no whitespace; it does not require a digit or a special character.
        /// </summary>
        internal const string m_strongPasswordPattern = "^(?=.{8,})(?=.*[a-z])(?=.*[A-Z])(?!.*\\s).*$";

        public static ISensitiveString GenerateStrongPassword()
        {
            // The random string is 32 lowercase hex characters, so both length tests pass. The
            // uppercase and special-character tests always fail at first, and the digit or
            // lowercase tests fail only if the random bytes happen to produce none.
            string randomString = CreateRandomString();

            StrongPasswordObj strongPasswordObj = new StrongPasswordObj();
            bool generated = false;
            // Each pass fixes only the one requirement the exception reports, by appending the
            // missing kind of character or by drawing a new string. At most a few characters are
            // ever added to 32, so the length stays far below 255 and the loop ends after a few
            // passes.
            while (!generated)
            {
                try
                {
                    strongPasswordObj.SetPassword(randomString);
                    generated = true;
                }
                catch (StrongPasswordException sEx)
                {
                    FixPassword(sEx.FailedRequirement, ref randomString);
                }
            }

            return SensitiveStringBuilder.Build(randomString);
        }

        private static string CreateRandomString()
        {
            // Sixteen bytes, each printed as two hex digits, give a 32-character string made only
            // of 0-9 and a-f.
            byte[] randomBytes = new byte[16];
            using (System.Security.Cryptography.RandomNumberGenerator generator = System.Security.Cryptography.RandomNumberGenerator.Create())
            {
                generator.GetBytes(randomBytes);
            }

            StringBuilder randomString = new StringBuilder();
            foreach (byte randomByte in randomBytes)
                randomString.Append(randomByte.ToString("x2"));

            return randomString.ToString();
        }

        private static void FixPassword(StrongPasswordRequirement failedRequirement, ref string password)
        {
            switch (failedRequirement)
            {
                // A generated string is never empty, so GenerateStrongPassword never reaches this
                // branch.
                case StrongPasswordRequirement.NotNullOrEmpty:
                    {
                        // here just in case.  we can't fix this.
                    }
                    break;
                case StrongPasswordRequirement.Digit:
                    {
                        password = password + "2";
                    }
                    break;
                case StrongPasswordRequirement.Lowercase:
                    {
                        password = password + "z";
                    }
                    break;
                // The string is replaced with a fresh 32-character one rather than trimmed.
                case StrongPasswordRequirement.MaxLength:
                    {
                        password = CreateRandomString();
                    }
                    break;
                // Only one character is added per pass, so a string that is k characters short
                // needs k passes.
                case StrongPasswordRequirement.MinLength:
                    {
                        password = password + "z";
                    }
                    break;
                case StrongPasswordRequirement.SpecialCharacter:
                    {
                        password = password + "@";
                    }
                    break;
                case StrongPasswordRequirement.Uppercase:
                    {
                        password = password + "Z";
                    }
                    break;
            }
        }

        /// <summary>
        /// This returns the class-wide default, not the custom bound of any instance.
        /// </summary>
        public static int MinStrongPasswordLength
        {
            get { return StrongPasswordObj.m_minPasswordLength; }
        }

        public static int MaxStrongPasswordLength
        {
            get { return StrongPasswordObj.m_maxPasswordLength; }
        }

        /// <summary>
        /// Each access builds a new, cleared instance.
        /// </summary>
        public static StrongPasswordObj Empty
        {
            get { return new StrongPasswordObj(); }
        }



        #endregion
        #region Getters
		internal StrongPasswordRequirement CurrentInvalidValue
		{
			get
			{
				return m_currentInvalidValue;
			}
		}
        private int m_currentMinPasswordLength = StrongPasswordObj.m_minPasswordLength;
        private int m_currentMaxPasswordLength = StrongPasswordObj.m_maxPasswordLength;

		// Default values per public document.
        private StrongPasswordRequirement m_currentInvalidValue = StrongPasswordRequirement.Digit;

		#endregion
        #region Member Functions
        /// <summary>
		/// Clears the contents of the variable and sets the object state back to its beginning states.
		/// </summary>
		public void Clear()
		{
			m_strongPassword			= null;
            // There is one bit per requirement, indexed by the enum value cast to int, so the enum
            // values must run from 0 to count minus one, or Get and Set throw
            // ArgumentOutOfRangeException.
            m_requirementFlags = new BitArray(System.Enum.GetValues(typeof(StrongPasswordRequirement)).Length, false);

			m_currentInvalidValue		= StrongPasswordRequirement.Digit;
		}

		/// <summary>
		/// Gets the password that contains the strong password in it's data internal.
		/// </summary>
		/// 
		public string Password
		{
			get
			{ 
				return m_strongPassword;
			}
		}
	

        private BitArray m_requirementFlags;

		/// <summary>
		/// Gets the result of the not null or empty test.
		/// </summary>
		public bool IsNotNullOrEmpty
		{
			get
			{
				return m_requirementFlags.Get((int) StrongPasswordRequirement.NotNullOrEmpty);
			}
		}


		/// <summary>
		/// Gets the result of uppercase test.
		/// </summary>
		public bool HasUppercase
		{
			get
			{
				return m_requirementFlags.Get((int) StrongPasswordRequirement.Uppercase);
			}
		}

		/// <summary>
		/// Gets the result of the lowercase test.
		/// </summary>
		public bool HasLowercase
		{
			get
			{
				return m_requirementFlags.Get((int) StrongPasswordRequirement.Lowercase);
			}
		}

		/// <summary>
		/// Gets the result of the digit test.
		/// </summary>
		public bool HasDigit
		{
			get
			{
				return m_requirementFlags.Get((int) StrongPasswordRequirement.Digit);
			}
		}


		/// <summary>
		/// Gets the result of the specical character test.
		/// </summary>
		public bool HasSpecialCharacter
		{
			get
			{
				return m_requirementFlags.Get((int) StrongPasswordRequirement.SpecialCharacter);
			}
		}

		
		/// <summary>
		/// Gets the result of the min-length matching a lower limit (8 character by default).
		/// </summary>
		public bool IsMinLengthValid
		{
			get
			{
				return m_requirementFlags.Get((int) StrongPasswordRequirement.MinLength);
			}
		}


		/// <summary>
		/// Gets the result of the max-length matching an upper limit (255 character by default).
		/// </summary>
		public bool IsMaxLengthValid
		{
			get
			{
				return m_requirementFlags.Get((int) StrongPasswordRequirement.MaxLength);
			}
		}
		
		/// <summary>
		/// Any value outside the seven handled cases returns false.
		/// </summary>
		public bool IsValidAttribute(StrongPasswordRequirement attribute)
		{
			bool isValid = false;

			switch(attribute)
			{
				case StrongPasswordRequirement.NotNullOrEmpty:
				{ 
					isValid = IsNotNullOrEmpty;
				}
				break;
				case StrongPasswordRequirement.Digit:
				{
					isValid	= HasDigit;
				}
				break;
				case StrongPasswordRequirement.Lowercase:
				{
					isValid	= HasLowercase;
				}
				break;
				case StrongPasswordRequirement.MinLength:
				{
					isValid	= IsMinLengthValid;
				}
				break;
				case StrongPasswordRequirement.MaxLength:
				{
					isValid	= IsMaxLengthValid;
				}
				break;
				case StrongPasswordRequirement.SpecialCharacter:
				{
					isValid	= HasSpecialCharacter;
				}
				break;
				case StrongPasswordRequirement.Uppercase:
				{
					isValid	= HasUppercase;
				}
				break;
			}

			return isValid;
		}
	
		//
		// performs the individual tests to verify the strong password.
		//
		private bool testAttribute(StrongPasswordRequirement attribute)
		{
			bool testResult	= false;

            // With a null password, every requirement, NotNullOrEmpty included, is recorded as
            // false.
            if (m_strongPassword != null)
            {
                if (attribute == StrongPasswordRequirement.NotNullOrEmpty)
                {
                    testResult = true;
                }
                else if (attribute == StrongPasswordRequirement.MinLength)
                {
                    // For example, with the default bounds "Abcdefg1" (8 characters) passes
                    // MinLength and "Abcdef1" (7) fails it.
                    if (m_strongPassword.Length >= m_currentMinPasswordLength)
                    {
                        testResult = true;
                    }
                }
                else if (attribute == StrongPasswordRequirement.MaxLength)
                {
                    if (m_strongPassword.Length <= m_currentMaxPasswordLength)
                    {
                        testResult = true;
                    }
                }
                else if (attribute == StrongPasswordRequirement.SpecialCharacter)
                {
                    foreach (Char currChar in m_strongPassword)
                    {
                        if (m_strongPasswordSpecialChars.Contains(currChar.ToString()))
                        {
                            testResult = true;
                            break;
                        }
                    }
                }
                else
                {
                    string regExPattern = null;
                    switch (attribute)
                    {
                        case StrongPasswordRequirement.Digit:
                            {
                                regExPattern = "(?=.*[0-9])";
                            }
                            break;

                        case StrongPasswordRequirement.Lowercase:
                            {
                                regExPattern = "(?=.*[a-z])";
                            }
                            break;

                        case StrongPasswordRequirement.Uppercase:
                            {
                                regExPattern = "(?=.*[A-Z])";
                            }
                            break;
                    }

                    // A lookahead can match starting at any position, so one matching character
                    // anywhere in the password is enough to set the flag.
                    testResult = Regex.IsMatch(m_strongPassword, regExPattern);
                }
            }
			// The result is stored for every tested requirement, whether it passed or failed.
			m_requirementFlags.Set((int) attribute, testResult);

			return testResult;
		}


        //
        // Sets the password to be tested
        public void SetPassword(string strongPassword)
        {
            // Clearing first drops the flags of a previous password, so the properties never mix
            // results from two passwords.
            Clear();

            // The password is stored before it is validated, so after an exception Password
            // returns the rejected value and the flags show which requirements it met.
            m_strongPassword = strongPassword;

            // A null or empty password throws before any test runs, which leaves every flag false.
            if (string.IsNullOrEmpty(strongPassword))
            {
                m_requirementFlags.Set((int)StrongPasswordRequirement.NotNullOrEmpty, false);
                throw new StrongPasswordException(StrongPasswordRequirement.NotNullOrEmpty);
            }

            System.Array requirementValues = System.Enum.GetValues(typeof(StrongPasswordRequirement));
            StrongPasswordRequirement failedRequirement = StrongPasswordRequirement.Digit;
            bool isSuccessfullyTested = true;
            // Every requirement is tested with no early exit, so all flags are current.
            // failedRequirement is overwritten on each failure, so the exception names only the
            // last failing requirement in Enum.GetValues order. For example, "abcdefgh" fails the
            // digit, uppercase and special-character tests, and all three flags are false, yet the
            // exception reports just one of them.
            foreach (int currentEnumValue in requirementValues)
            {
                bool attrResult = testAttribute((StrongPasswordRequirement)currentEnumValue);

                if (attrResult == false)
                {
                    failedRequirement = (StrongPasswordRequirement)currentEnumValue;
                    isSuccessfullyTested = false;
                }

            }

            if (isSuccessfullyTested == false)
            {
                throw new StrongPasswordException(failedRequirement, m_currentMinPasswordLength, m_currentMaxPasswordLength);
            }
        }

        //
        // used to validate an already added password.
        //
        public bool IsStrongPasswordValid()
        {
            // This reads only the stored flags, so it is true only after a SetPassword call that
            // did not throw.
            bool retVal = this.HasDigit == true && this.HasLowercase == true && this.HasSpecialCharacter == true
                && this.HasUppercase == true && this.IsMaxLengthValid == true && this.IsMinLengthValid == true &&
                this.IsNotNullOrEmpty == true;

            return retVal;
        }


        public override string ToString()
        {
            // This returns the type name from Object.ToString, so the password text does not
            // appear when the object is printed or logged.
            return base.ToString();
        }

        // private member variables.
        private string m_strongPassword;

        #endregion
	}
}
