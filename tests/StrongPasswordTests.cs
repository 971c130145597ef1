/*
 * Checks StrongPasswordObj: a valid password passes each requirement, and each weak password fails
 * exactly the named requirement with its message. Also covers custom minimum and maximum lengths
 * and checks that a generated password validates.
 */
using Sage.Security.StrongPassword;
using Xunit;

namespace Sage.Security.Tests
{
	public class StrongPasswordTests
	{
		[Fact]
		public void StrongPasswordMeetsEveryRequirement()
		{
			// Eight characters with an uppercase letter, a lowercase letter, a digit and a special
			// character, which is the minimum length the MinLength message states.
			StrongPasswordObj strongPassword = new StrongPasswordObj("Abcdef1@");

			Assert.True(strongPassword.IsStrongPasswordValid());
			foreach (StrongPasswordRequirement requirement in System.Enum.GetValues(typeof(StrongPasswordRequirement)))
				Assert.True(strongPassword.IsValidAttribute(requirement));
		}

		[Theory]
		[InlineData("", 0, StrongPasswordRequirement.NotNullOrEmpty, "The password must not be empty.")]
		[InlineData("abcdef1@", 0, StrongPasswordRequirement.Uppercase, "The password must contain an uppercase letter.")]
		[InlineData("ABCDEF1@", 0, StrongPasswordRequirement.Lowercase, "The password must contain a lowercase letter.")]
		[InlineData("Abcdefg@", 0, StrongPasswordRequirement.Digit, "The password must contain a digit.")]
		[InlineData("Abcdefg1", 0, StrongPasswordRequirement.SpecialCharacter, "The password must contain a special character.")]
		[InlineData("Abc1@", 0, StrongPasswordRequirement.MinLength, "The password must be at least 8 characters long.")]
		[InlineData("Abc1@", 256, StrongPasswordRequirement.MaxLength, "The password must be at most 255 characters long.")]
		public void WeakPasswordThrowsItsFailedRequirement(string password, int paddedLength, StrongPasswordRequirement requirement, string message)
		{
			StrongPasswordObj strongPassword = new StrongPasswordObj();

			// PadRight with 0 leaves the text as it is; with 256 it pads "Abc1@" with 'a' to 256
			// characters, one past 255, so MaxLength is the only requirement broken.
			StrongPasswordException exception = Assert.Throws<StrongPasswordException>(() => strongPassword.SetPassword(password.PadRight(paddedLength, 'a')));
			Assert.Equal(requirement, exception.FailedRequirement);
			Assert.Equal(message, exception.Message);
			// After the throw the object still reports the failure, so SetPassword records its
			// results before throwing.
			Assert.False(strongPassword.IsValidAttribute(requirement));
			Assert.False(strongPassword.IsStrongPasswordValid());
		}

		[Fact]
		public void CustomLengthsReplaceTheDefaultOnes()
		{
			// "Ab1@" has four characters, inside 4 to 6; "Abcdef1@" has eight, two over the
			// maximum of 6.
			Assert.True(new StrongPasswordObj("Ab1@", 4, 6).IsStrongPasswordValid());
			Assert.Equal(StrongPasswordRequirement.MaxLength,
				Assert.Throws<StrongPasswordException>(() => new StrongPasswordObj("Abcdef1@", 4, 6)).FailedRequirement);
		}

		[Fact]
		public void GeneratedPasswordIsStrong()
		{
			string password = StrongPasswordObj.GenerateStrongPassword().GetClearText();

			Assert.True(new StrongPasswordObj(password).IsStrongPasswordValid());
		}
	}
}
