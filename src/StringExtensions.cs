/*
 * Adds string helpers for clipping, text between markers, string-separator splitting and RSA
 * encryption tied to a named key container.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace Obsalin
{
    public static class StringExtensions
    {
        /// <summary>
        /// Returns the whole string when n reaches its length: "abcdef".Right(2) is Substring(4),
        /// "ef"; a negative n throws.
        /// </summary>
        public static string Right(this string s, int n) => n >= s.Length ? s : s.Substring(s.Length - n);

        public static string Left(this string s, int n) => n >= s.Length ? s : s.Substring(0, n);

        /// <summary>
        /// Takes the first start marker and the first end after it: for "a[b]c" with "[" and "]", i
        /// becomes 2 and j is 3, giving "b"; if either marker is missing, the result is empty.
        /// </summary>
        public static string GetBetween(this string s, string start, string end)
        {
            int i = s.IndexOf(start);
            if (i < 0) return "";
            i += start.Length;
            int j = s.IndexOf(end, i);
            return j < 0 ? "" : s.Substring(i, j - i);
        }

        public static string[] Split(this string s, string separator, StringSplitOptions options) => s.Split(new[] { separator }, options);

        public static string EncryptRSA(this string s, string key)
        {
            using (var rsa = Rsa(key)) return Convert.ToBase64String(rsa.Encrypt(Encoding.UTF8.GetBytes(s), true));
        }

        public static string DecryptRSA(this string s, string key)
        {
            using (var rsa = Rsa(key)) return Encoding.UTF8.GetString(rsa.Decrypt(Convert.FromBase64String(s), true));
        }

        /// <summary>
        /// A container name fixed per key lets DecryptRSA reuse the key pair EncryptRSA stored;
        /// both pass true for OAEP padding.
        /// </summary>
        static RSACryptoServiceProvider Rsa(string key) => new RSACryptoServiceProvider(new CspParameters { KeyContainerName = "Obsalin" + key });
    }
}
