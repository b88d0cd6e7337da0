using System;
using System.Security.Cryptography;
using System.Text;

namespace SyroRex.Extensions
{
    public static class StringExtensions
    {
        /// <summary>
        /// A GUID string ("xxxxxxxx-xxxx-...") for the text. Text that already is a GUID is returned in
        /// that form; any other text gives a GUID made from its MD5 hash, so the same text always gives
        /// the same GUID. Null stays null.
        /// </summary>
        public static string ToGuid(this string value)
        {
            if (value == null)
                return null;
            Guid guid;
            if (Guid.TryParse(value, out guid))
                return guid.ToString();
            using (var md5 = MD5.Create())
            {
                var hash = md5.ComputeHash(Encoding.UTF8.GetBytes(value));
                return new Guid(hash).ToString();
            }
        }
    }
}
