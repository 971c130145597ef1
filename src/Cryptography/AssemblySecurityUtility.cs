using System;
using System.Reflection;
using System.Security;
using Sage.Diagnostics;

namespace Sage.Security.Cryptography
{
	/// <summary>
	/// A security utility used to vefiry that both the calling assembly and the executing 
    /// assembly have the same public key signature. This functionality is used for 
    /// security purposes. 
    /// </summary>
	public static class AssemblySecurityUtility
	{
		/// <summary>
		/// Static method used to valdate the assemblies sharing the same strong name.
		/// </summary>
        public static void ValidateCallingAssembly()
        {
            // GetCallingAssembly names the assembly whose method called this one, so the key check
            // is made against the direct caller of ValidateCallingAssembly.
            Assembly assembly = Assembly.GetCallingAssembly();
            ValidateAssembly(assembly);
        }

        public static void ValidateCurrentExecutableAssembly()
        {
            // GetEntryAssembly returns null when there is no managed entry point, for example
            // under an unmanaged host.
            Assembly assembly = Assembly.GetEntryAssembly();
            ValidateAssembly(assembly);
        }

        public static void ValidateAssembly(Assembly callingAssembly)
        {
            ArgumentValidator.ValidateNonNullReference(callingAssembly, "callingAssembly", "AssemblySecurityUtility");

			Assembly executingAssembly	= Assembly.GetExecutingAssembly();
	
			// Both keys become Base64 text so that one string comparison matches the whole public
			// key byte for byte.
			string episAssemblyPublicKey		= Convert.ToBase64String(executingAssembly.GetName().GetPublicKey());
			string callingAssemblyPublicKey		= Convert.ToBase64String(callingAssembly.GetName().GetPublicKey());

			if (episAssemblyPublicKey != callingAssemblyPublicKey)
			{
				// Any difference in the key rejects the caller.
				throw new System.Security.SecurityException(Strings.IllegalAccessMsg);
			}
			
		}
	}
}
