using System;
using System.Security.Cryptography;
using System.Text;

namespace FolderColorPicker.Common
{
    /// <summary>
    /// One-way SHA-256 hashes of the trial tokens, as upper-case hex.
    /// </summary>
    public static class TokenHasher
    {
        public static string Hash(string input)
        {
            using (var sha = SHA256.Create())
                return BitConverter.ToString(sha.ComputeHash(Encoding.UTF8.GetBytes(input))).Replace("-", string.Empty);
        }

        public static bool Verify(string input, string hash)
        {
            return string.Equals(Hash(input), hash, StringComparison.OrdinalIgnoreCase);
        }
    }
}
