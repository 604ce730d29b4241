using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Security.Cryptography;

namespace SolneNor.Api.Security
{
    /// <summary>
    /// Extensions
    /// </summary>
    internal static class AuthenticationExtensions
    {
        /// <summary>
        /// Test for empty string
        /// </summary>
        /// <param name="s">String value</param>
        /// <returns>Empty status</returns>
        public static bool IsNullOrEmpty(this string s)
        {
            return string.IsNullOrEmpty(s);
        }

        /// <summary>
        /// Test for non-empty string
        /// </summary>
        /// <param name="s">String value</param>
        /// <returns>Empty status</returns>
        public static bool IsNotNullOrEmpty(this string s)
        {
            return !string.IsNullOrEmpty(s);
        }

        /// <summary>
        /// String to hash
        /// </summary>
        /// <param name="s">String</param>
        /// <param name="hashAlgorithm">Hash algorithm, ex SHA1, MD5</param>
        /// <param name="encoding">Encoding, default is UTF8</param>
        /// <returns>Byte array</returns>
        public static byte[] ToHash(this string s, string hashAlgorithm = "SHA1", Encoding encoding = null)
        {
            // Null or empty input gives an empty array rather than the hash of zero bytes.
            if (string.IsNullOrEmpty(s))
                return new byte[0];
            using (var ms = new MemoryStream((encoding ?? Encoding.UTF8).GetBytes(s)))
                return HashAlgorithm.Create(hashAlgorithm)?.ComputeHash(ms) ?? new byte[0];
        }

        /// <summary>
        /// Byte array to hex string
        /// </summary>
        /// <param name="buffer">Buffer</param>
        /// <param name="upperCases">Optional uppercase</param>
        /// <returns>Hex string</returns>
        public static string ToHexString(this byte[] buffer, bool upperCases = false)
        {
            if (buffer == null || buffer.Length == 0)
                return string.Empty;

            // Convert.ToString(b, 16) gives one digit for values under 16, so PadLeft keeps two
            // characters per byte: 10 becomes "a", then "0a". The output is lowercase unless
            // upperCases is set, and always twice the buffer length.
            var hex = buffer.Aggregate(string.Empty, (s, b) => s + Convert.ToString(b, 16).PadLeft(2, '0'));
            return upperCases 
                ? hex.ToUpper() 
                : hex;
        }
    }
}
