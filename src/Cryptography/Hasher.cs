/*
 * Turns a non-empty string into a lowercase hexadecimal digest with one of six selectable hash
 * algorithms, and checks a plain text against a stored digest by hashing it again. ValidateHash
 * relies on ComputeHash giving exactly the same text for the same input, so both sides must use
 * the same algorithm and the same UTF-16 encoding of the input.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace Sage.Security.Cryptography
{

	/// <summary>
	/// The hasher class is a hashing utility used mainly in password matching scenarios. 
	/// </summary>
	public class Hasher
	{
        public enum HashFunction
        {
            SHA1,
            SHA256,
            SHA384,
            SHA512,
            MD5,
            RIPEMD160,
        }

        public static bool ValidateHash(HashFunction hashFunction, string plainTextVal, string hashValue)
        {
            // An empty string is rejected just like null, so the empty string can never be hashed
            // or validated.
            if (plainTextVal == null || plainTextVal == String.Empty)
                throw new ArgumentNullException(Strings.PlainTextInvalid);

            if (hashValue == null || hashValue == String.Empty)
                throw new ArgumentNullException(Strings.HashValueTextInvalid);

            // This is an ordinal string comparison, so the stored value must be lowercase hex from
            // ComputeHash with the same algorithm; an uppercase or Base64 form of the same digest
            // returns false.
            return (Hasher.ComputeHash(hashFunction, plainTextVal) == hashValue);
        }

        public static string ComputeHash(HashFunction hashFunction, string plainTextVal)
        {
            if (plainTextVal == null || plainTextVal == String.Empty)
                throw new ArgumentNullException(Strings.PlainTextInvalid);

			HashAlgorithm hashAlgorithm = null;
    		
			switch(hashFunction)
			{
				case Hasher.HashFunction.SHA1:
				{
					hashAlgorithm	= new SHA1Managed(); 
				}
				break;

				case Hasher.HashFunction.SHA256:
				{
					hashAlgorithm	= new SHA256Managed();
				}
				break;

				case Hasher.HashFunction.SHA384:
				{
					hashAlgorithm	= new SHA384Managed(); 
				}
				break;

				case Hasher.HashFunction.SHA512:
				{
					hashAlgorithm	= new SHA512Managed(); 
				}
				break;

				case Hasher.HashFunction.MD5:
				{
					hashAlgorithm	= new MD5CryptoServiceProvider(); 
				}
				break;

				case Hasher.HashFunction.RIPEMD160:
				{
					hashAlgorithm	= new RIPEMD160Managed(); 
				}
				break;
			}

			// This is reached when the enum argument holds a value outside the six named cases,
			// such as an integer cast to HashFunction.
			if (hashAlgorithm == null)
				throw new System.InvalidOperationException(Strings.UndefinedHashAlgorithm);

		
			// Unicode encode the plainText input. 
			byte[] plainTextBytes	= System.Text.Encoding.Unicode.GetBytes(plainTextVal);
			// create the hash value for this..
			byte[] hashBytes		= hashAlgorithm.ComputeHash(plainTextBytes);
			hashAlgorithm.Dispose();

			// Each byte becomes exactly two hex digits through {0:x2}, so a 32-byte SHA256 digest
			// yields 64 characters and byte 0x0A yields "0a", not "a".
			StringBuilder hash		= new StringBuilder();
			foreach (byte hashByte in hashBytes)
				hash.Append(string.Format("{0:x2}", hashByte));
			
			return hash.ToString();
        }

	}
}
