namespace Sage.Security.Cryptography
{
	/// <summary>
	/// A string kept in a SecureString.
	/// </summary>
	public interface ISensitiveString
	{
		/// <summary>
		/// Gives the clear text back to the caller.
		/// </summary>
		string GetClearText();
	}
}
