namespace Sage.Security {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Strings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Strings() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Sage.Security.Strings", typeof(Strings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string AlgorithmAttributes {
            get {
                return ResourceManager.GetString("AlgorithmAttributes", resourceCulture);
            }
        }
        
        internal static string BlockSize {
            get {
                return ResourceManager.GetString("BlockSize", resourceCulture);
            }
        }
        
        internal static string DecryptStreamExceptionMsg {
            get {
                return ResourceManager.GetString("DecryptStreamExceptionMsg", resourceCulture);
            }
        }
        
        internal static string DES {
            get {
                return ResourceManager.GetString("DES", resourceCulture);
            }
        }
        
        internal static string EncryptStreamExceptionMsg {
            get {
                return ResourceManager.GetString("EncryptStreamExceptionMsg", resourceCulture);
            }
        }
        
        internal static string HashValueTextInvalid {
            get {
                return ResourceManager.GetString("HashValueTextInvalid", resourceCulture);
            }
        }
        
        internal static string IllegalAccessMsg {
            get {
                return ResourceManager.GetString("IllegalAccessMsg", resourceCulture);
            }
        }
        
        internal static string InputDataNull {
            get {
                return ResourceManager.GetString("InputDataNull", resourceCulture);
            }
        }
        
        internal static string KeySizeSummary {
            get {
                return ResourceManager.GetString("KeySizeSummary", resourceCulture);
            }
        }
        
        internal static string MaxKeySize {
            get {
                return ResourceManager.GetString("MaxKeySize", resourceCulture);
            }
        }
        
        internal static string MinKeySize {
            get {
                return ResourceManager.GetString("MinKeySize", resourceCulture);
            }
        }
        
        internal static string PlainTextInvalid {
            get {
                return ResourceManager.GetString("PlainTextInvalid", resourceCulture);
            }
        }
        
        internal static string RC2 {
            get {
                return ResourceManager.GetString("RC2", resourceCulture);
            }
        }
        
        internal static string Rijndael {
            get {
                return ResourceManager.GetString("Rijndael", resourceCulture);
            }
        }
        
        internal static string SaltKeyLength {
            get {
                return ResourceManager.GetString("SaltKeyLength", resourceCulture);
            }
        }
        
        internal static string SaltValueNull {
            get {
                return ResourceManager.GetString("SaltValueNull", resourceCulture);
            }
        }
        
        internal static string SecretKeyLength {
            get {
                return ResourceManager.GetString("SecretKeyLength", resourceCulture);
            }
        }
        
        internal static string SecretKeyNull {
            get {
                return ResourceManager.GetString("SecretKeyNull", resourceCulture);
            }
        }
        
        internal static string SeriousDecryptProblem {
            get {
                return ResourceManager.GetString("SeriousDecryptProblem", resourceCulture);
            }
        }
        
        internal static string SeriousEncryptProblem {
            get {
                return ResourceManager.GetString("SeriousEncryptProblem", resourceCulture);
            }
        }
        
        internal static string StrongPasswordDigit_Description {
            get {
                return ResourceManager.GetString("StrongPasswordDigit_Description", resourceCulture);
            }
        }
        
        internal static string StrongPasswordDigit_Name {
            get {
                return ResourceManager.GetString("StrongPasswordDigit_Name", resourceCulture);
            }
        }
        
        internal static string StrongPasswordEmpty_Description {
            get {
                return ResourceManager.GetString("StrongPasswordEmpty_Description", resourceCulture);
            }
        }
        
        internal static string StrongPasswordEmpty_Name {
            get {
                return ResourceManager.GetString("StrongPasswordEmpty_Name", resourceCulture);
            }
        }
        
        internal static string StrongPasswordInvalidCaption {
            get {
                return ResourceManager.GetString("StrongPasswordInvalidCaption", resourceCulture);
            }
        }
        
        internal static string StrongPasswordLowerCase_Description {
            get {
                return ResourceManager.GetString("StrongPasswordLowerCase_Description", resourceCulture);
            }
        }
        
        internal static string StrongPasswordLowerCase_Name {
            get {
                return ResourceManager.GetString("StrongPasswordLowerCase_Name", resourceCulture);
            }
        }
        
        internal static string StrongPasswordMaxChars_Description {
            get {
                return ResourceManager.GetString("StrongPasswordMaxChars_Description", resourceCulture);
            }
        }
        
        internal static string StrongPasswordMaxChars_Name {
            get {
                return ResourceManager.GetString("StrongPasswordMaxChars_Name", resourceCulture);
            }
        }
        
        internal static string StrongPasswordMinChars_Description {
            get {
                return ResourceManager.GetString("StrongPasswordMinChars_Description", resourceCulture);
            }
        }
        
        internal static string StrongPasswordMinChars_Name {
            get {
                return ResourceManager.GetString("StrongPasswordMinChars_Name", resourceCulture);
            }
        }
        
        internal static string StrongPasswordOther_Description {
            get {
                return ResourceManager.GetString("StrongPasswordOther_Description", resourceCulture);
            }
        }
        
        internal static string StrongPasswordOther_Name {
            get {
                return ResourceManager.GetString("StrongPasswordOther_Name", resourceCulture);
            }
        }
        
        internal static string StrongPasswordSpecialChar_Description {
            get {
                return ResourceManager.GetString("StrongPasswordSpecialChar_Description", resourceCulture);
            }
        }
        
        internal static string StrongPasswordSpecialChar_Name {
            get {
                return ResourceManager.GetString("StrongPasswordSpecialChar_Name", resourceCulture);
            }
        }
        
        internal static string StrongPasswordUpperCase_Description {
            get {
                return ResourceManager.GetString("StrongPasswordUpperCase_Description", resourceCulture);
            }
        }
        
        internal static string StrongPasswordUpperCase_Name {
            get {
                return ResourceManager.GetString("StrongPasswordUpperCase_Name", resourceCulture);
            }
        }
        
        internal static string TripleDES {
            get {
                return ResourceManager.GetString("TripleDES", resourceCulture);
            }
        }
        
        internal static string UndefinedHashAlgorithm {
            get {
                return ResourceManager.GetString("UndefinedHashAlgorithm", resourceCulture);
            }
        }
        
        internal static string UndefinedSymmetricAlgorithm {
            get {
                return ResourceManager.GetString("UndefinedSymmetricAlgorithm", resourceCulture);
            }
        }
        
        internal static string UnsupportedHashAlgorithm {
            get {
                return ResourceManager.GetString("UnsupportedHashAlgorithm", resourceCulture);
            }
        }
        
        internal static string UnsupportedSymmetricAlgorithm {
            get {
                return ResourceManager.GetString("UnsupportedSymmetricAlgorithm", resourceCulture);
            }
        }
    }
}
