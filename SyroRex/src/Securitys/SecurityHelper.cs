/*
 * Wraps AES encryption for byte arrays and strings and puts a fixed prefix in front, so decryption
 * can tell encrypted input from plain input. EncryptCell and the string Encrypt both go through
 * the private byte Encrypt, which puts a fresh IV before the cipher text. Their Decrypt
 * counterparts strip the prefix and pass the remaining offset to the private byte Decrypt. Every
 * call uses the static Key, a SHA-256 hash of a constant string, so the key is the same on every
 * run.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace SyroRex.Securitys
{
    /// <summary>
    /// Encryption of cached and stored data: cell files and texts. Encrypted data starts with a mark
    /// and the version it was written with; Decrypt* passes data without the mark through unchanged
    /// (downloads may be plain) and removes every layer of data encrypted more than once.
    /// </summary>
    public static class SecurityHelper
    {
        /// <summary>
        /// The value is stored as the single byte after the cell mark. DecryptCell skips that byte
        /// without reading it, so the version has no effect on decryption.
        /// </summary>
        public enum EncryptCellVersion
        {
            V1 = 1,
            V2 = 2,
            Template = 3,
            OfficialVersion2 = 4
        }

        private static readonly byte[] CellMark = Encoding.ASCII.GetBytes("SRXC");
        private const string TextMark = "SRXT:";
        /// <summary>
        /// SHA-256 yields 32 bytes, so AES runs with a 256-bit key.
        /// </summary>
        private static readonly byte[] Key = new SHA256Managed().ComputeHash(Encoding.UTF8.GetBytes("SyroRex.Securitys.SecurityHelper"));

        public static byte[] EncryptCell(this byte[] data, EncryptCellVersion version = EncryptCellVersion.V1)
        {
            using (var output = new MemoryStream())
            {
                output.Write(CellMark, 0, CellMark.Length);
                // The enum values 1 to 4 fit in one byte. The header is therefore CellMark.Length
                // + 1 = 5 bytes, which is the offset DecryptCell passes on.
                output.WriteByte((byte)version);
                var encrypted = Encrypt(data);
                output.Write(encrypted, 0, encrypted.Length);
                // For 10 input bytes the result is 4 mark bytes + 1 version byte + 16 IV bytes +
                // 16 cipher bytes = 37. The default CBC mode with PKCS7 padding pads 10 bytes up
                // to one 16-byte block.
                return output.ToArray();
            }
        }

        public static byte[] DecryptCell(this byte[] data)
        {
            // Each pass removes one header and one AES layer. The loop stops once the result no
            // longer starts with the mark, so unmarked data is returned as given and null is
            // returned as null.
            while (HasCellMark(data))
                data = Decrypt(data, CellMark.Length + 1);
            return data;
        }

        public static string Encrypt(string text)
        {
            return TextMark + Convert.ToBase64String(Encrypt(Encoding.UTF8.GetBytes(text)));
        }

        public static string Decrypt(string text)
        {
            // Null, and strings without the prefix, come back unchanged. Each prefixed layer is
            // Base64-decoded, decrypted from offset 0 (the text form has no version byte) and read
            // as UTF-8.
            while (text != null && text.StartsWith(TextMark, StringComparison.Ordinal))
                text = Encoding.UTF8.GetString(Decrypt(Convert.FromBase64String(text.Substring(TextMark.Length)), 0));
            return text;
        }

        private static bool HasCellMark(byte[] data)
        {
            // Data counts as marked only when at least one byte follows the mark.
            if (data == null || data.Length <= CellMark.Length)
                return false;
            for (int i = 0; i < CellMark.Length; i++)
            {
                if (data[i] != CellMark[i])
                    return false;
            }
            return true;
        }

        /// <summary>AES with a fresh IV in front of the cipher text.</summary>
        private static byte[] Encrypt(byte[] data)
        {
            using (var aes = Aes.Create())
            {
                aes.Key = Key;
                // A new IV on every call makes the same input encrypt to different output each
                // time. Decrypt reads the IV back from the front of the data.
                aes.GenerateIV();
                using (var encryptor = aes.CreateEncryptor())
                {
                    var cipher = encryptor.TransformFinalBlock(data, 0, data.Length);
                    var result = new byte[aes.IV.Length + cipher.Length];
                    Buffer.BlockCopy(aes.IV, 0, result, 0, aes.IV.Length);
                    Buffer.BlockCopy(cipher, 0, result, aes.IV.Length, cipher.Length);
                    return result;
                }
            }
        }

        private static byte[] Decrypt(byte[] data, int offset)
        {
            using (var aes = Aes.Create())
            {
                aes.Key = Key;
                // 16 bytes is the AES block size, which is the IV length GenerateIV produced.
                var iv = new byte[16];
                Buffer.BlockCopy(data, offset, iv, 0, iv.Length);
                aes.IV = iv;
                using (var decryptor = aes.CreateDecryptor())
                    return decryptor.TransformFinalBlock(data, offset + iv.Length, data.Length - offset - iv.Length);
            }
        }
    }
}
