// Stand-in for Z.ExtensionMethods (not served by NuGet here): the string extensions the program calls.
using System;
using System.Security.Cryptography;
using System.Text;

namespace Z.ExtensionMethods
{
    public static class ExtensionMethods
    {
        /// <summary>Splits the text at each separator string.</summary>
        public static string[] Split(this string @this, string separator, StringSplitOptions options)
        {
            return @this.Split(new[] { separator }, options);
        }

        /// <summary>Encrypts the text with the RSA key kept in the key container named key; returns Base64.</summary>
        public static string EncryptRSA(this string @this, string key)
        {
            using (var rsa = new RSACryptoServiceProvider(new CspParameters { KeyContainerName = key }))
            {
                return Convert.ToBase64String(rsa.Encrypt(Encoding.UTF8.GetBytes(@this), true));
            }
        }

        /// <summary>Decrypts Base64 text made by EncryptRSA under the same key container.</summary>
        public static string DecryptRSA(this string @this, string key)
        {
            using (var rsa = new RSACryptoServiceProvider(new CspParameters { KeyContainerName = key }))
            {
                return Encoding.UTF8.GetString(rsa.Decrypt(Convert.FromBase64String(@this), true));
            }
        }
    }
}
