/*
 * Checks Hasher against fixed hex digests of "hello" for each hash function, hash validation, and
 * its argument errors and messages. Also checks that AssemblySecurityUtility accepts the test's
 * caller and refuses another assembly.
 */
using System;
using System.Security;
using Sage.Security.Cryptography;
using Xunit;

namespace Sage.Security.Tests
{
	public class CryptographyTests
	{
		[Theory]
		[InlineData(Hasher.HashFunction.SHA1, "b6d795fbd58cc7592d955a219374339a323801a9")]
		[InlineData(Hasher.HashFunction.SHA256, "06e44dc1b95c469f43aaccb49e93c36827626266eed5575eced74af9a016c9cd")]
		[InlineData(Hasher.HashFunction.SHA384, "aed8aab4c0395d562000b90e18389638432620d2769c5835f0abfd1c452de62bcd9c6c37d50b53e189b52c9f32602a74")]
		[InlineData(Hasher.HashFunction.SHA512, "5165d592a6afe59f80d07436e35bd513b3055429916400a16c1adfa499c5a8ce03a370acdd4dc787d04350473bea71ea8345748578fc63ac91f8f95b6c140b93")]
		[InlineData(Hasher.HashFunction.MD5, "fd186dd49a16b1bf2bd2f44e495e14c9")]
		[InlineData(Hasher.HashFunction.RIPEMD160, "79b83fbf9018111bdff1f7f0f72850a955d13b6e")]
		public void ComputeHashGivesTheDigestOfTheUnicodeText(Hasher.HashFunction hashFunction, string digest)
		{
			// The expected values are lowercase hexadecimal strings, so these cases also fix
			// ComputeHash's output format.
			Assert.Equal(digest, Hasher.ComputeHash(hashFunction, "hello"));
		}

		[Fact]
		public void ValidateHashComparesWithTheComputedHash()
		{
			string hash = Hasher.ComputeHash(Hasher.HashFunction.SHA256, "hello");

			Assert.True(Hasher.ValidateHash(Hasher.HashFunction.SHA256, "hello", hash));
			// Changing the case of one letter in the plain text must make validation fail.
			Assert.False(Hasher.ValidateHash(Hasher.HashFunction.SHA256, "hellO", hash));
		}

		[Fact]
		public void BadInputsThrowWithTheResourceText()
		{
			// For ArgumentNullException the text is expected in ParamName, while the undefined
			// value 99 expects it in the Message of an InvalidOperationException.
			Assert.Equal("The plain text is null or empty.",
				Assert.Throws<ArgumentNullException>(() => Hasher.ComputeHash(Hasher.HashFunction.MD5, "")).ParamName);
			Assert.Equal("The hash value is null or empty.",
				Assert.Throws<ArgumentNullException>(() => Hasher.ValidateHash(Hasher.HashFunction.MD5, "hello", null)).ParamName);
			Assert.Equal("The hash algorithm is not defined.",
				Assert.Throws<InvalidOperationException>(() => Hasher.ComputeHash((Hasher.HashFunction)99, "hello")).Message);
		}

		[Fact]
		public void UnsignedCallerOfTheUnsignedLibraryPasses()
		{
			// Passes as long as no exception escapes; there is no assertion.
			AssemblySecurityUtility.ValidateCallingAssembly();
		}

		[Fact]
		public void AssemblyWithAnotherPublicKeyIsRefused()
		{
			Assert.Throws<ArgumentNullException>(() => AssemblySecurityUtility.ValidateAssembly(null));
			// The core library's assembly must raise SecurityException with this message; a null
			// assembly is checked first and must give ArgumentNullException.
			SecurityException exception = Assert.Throws<SecurityException>(() => AssemblySecurityUtility.ValidateAssembly(typeof(object).Assembly));
			Assert.Equal("The calling assembly is not allowed to use this assembly.", exception.Message);
		}
	}
}
