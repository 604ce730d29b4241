/*
 * Provides string checks and the encodings used for the signed authorization hashes: ToHash
 * digests a string with a named algorithm, and ToHexString renders bytes as lowercase hex.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace SolneNor.Api.Security
{
    internal static class AuthenticationExtensions
    {
        public static bool IsNullOrEmpty(this string s)
        {
            return String.IsNullOrEmpty(s);
        }

        public static bool IsNotNullOrEmpty(this string s)
        {
            return !String.IsNullOrEmpty(s);
        }

        /// <summary>
        /// A null or empty string yields an empty array rather than an exception, and so does an
        /// algorithm name that HashAlgorithm.Create does not recognise.
        /// </summary>
        public static byte[] ToHash(this string s, string hashAlgorithm = "SHA1", Encoding encoding = null)
        {
            if (String.IsNullOrEmpty(s)) { return new byte[0]; }
            using (var ms = new MemoryStream((encoding ?? Encoding.UTF8).GetBytes(s)))
            {
                var algorithm = HashAlgorithm.Create(hashAlgorithm);
                var hash = algorithm?.ComputeHash(ms);
                return hash ?? new byte[0];
            }
        }

        public static string ToHexString(this byte[] buffer, bool upperCases = false)
        {
            if (buffer == null || buffer.Length == 0) { return String.Empty; }
            // Each byte becomes two zero-padded lowercase hex digits, so {0x0A, 0xFF} gives
            // "0aff"; upperCases only changes the case of the finished string.
            var result = buffer.Aggregate(String.Empty, (s, b) => s + Convert.ToString(b, 16).PadLeft(2, '0'));
            if (upperCases)
                return result.ToUpper();
            else
                return result;
        }
    }
}
