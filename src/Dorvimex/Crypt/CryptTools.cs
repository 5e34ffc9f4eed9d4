/*
 * Encrypts and decrypts byte arrays with Rijndael in CBC mode. Both methods build a fresh cipher
 * from the same static key and IV, so Decrypt reverses Encrypt.
 */
using System.Security.Cryptography;
using System.Windows.Forms;

namespace Dorvimex.Crypt
{
    public static class CryptTools
    {
        /// <summary>
        /// The 32 bytes give a 256-bit key.
        /// </summary>
        static readonly byte[] RMKey = { 
            0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
            0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
            0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
            0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 
        };

        /// <summary>
        /// The 16 bytes match Rijndael's default 128-bit block, which the IV length must equal.
        /// </summary>
        static readonly byte[] RMIV = { 
            0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
            0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00
        };

        public static byte[] Encrypt(byte[] buffer)
        {
            RijndaelManaged rj = new RijndaelManaged();
            rj.Mode = CipherMode.CBC;

            rj.Key = RMKey; 
            rj.IV = RMIV;

            ICryptoTransform encryptor = rj.CreateEncryptor();

            // The whole buffer is handled in one call with the default PKCS7 padding, so the
            // output is rounded up to a 16-byte multiple. For example, 20 bytes become 32.
            byte[] result = encryptor.TransformFinalBlock(buffer, 0, buffer.Length);
            return result;
        }

        public static byte[] Decrypt(byte[] buffer)
        {
            RijndaelManaged rj = new RijndaelManaged();
            rj.Mode = CipherMode.CBC;

            rj.Key = RMKey;
            rj.IV = RMIV;

            ICryptoTransform decryptor = rj.CreateDecryptor();
            // The input must be a 16-byte multiple with valid padding, or TransformFinalBlock
            // throws a CryptographicException.
            byte[] result = decryptor.TransformFinalBlock(buffer, 0, buffer.Length);
            return result;
        }
    }
}
