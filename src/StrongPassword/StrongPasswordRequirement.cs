namespace Sage.Security.StrongPassword
{
	/// <summary>
	/// The requirements a strong password must meet; each value indexes a test result.
	/// </summary>
	public enum StrongPasswordRequirement
	{
		NotNullOrEmpty = 0,
		Uppercase = 1,
		Lowercase = 2,
		Digit = 3,
		SpecialCharacter = 4,
		MinLength = 5,
		MaxLength = 6
	}
}
