using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace IXVEVO.ProactiveServices.Ccl.DataFile
{
    /// <summary>
    /// Encrypts the local data files: AES with a key derived from the identifier of the data,
    /// the random IV written at the start of the file.
    /// </summary>
    public class DataEncryption
    {
        private static readonly byte[] SaltConstant = Encoding.UTF8.GetBytes("IXVEVO.ProactiveServices.DataFile");

        private byte[] key;

        /// <summary>Prepares the key for the data identified by <paramref name="uuid"/>.</summary>
        public DataEncryption(string uuid)
        {
            using (Rfc2898DeriveBytes derive = new Rfc2898DeriveBytes(uuid, SaltConstant, 1000))
            {
                key = derive.GetBytes(32);
            }
        }

        /// <summary>
        /// Reads and decrypts a file; a file that does not exist reads as empty.
        /// </summary>
        /// <exception cref="CryptographicException">The file was not written with this key.</exception>
        public string GetUnencryptContent(string path)
        {
            if (!File.Exists(path))
            {
                return string.Empty;
            }
            byte[] data = File.ReadAllBytes(path);
            using (Aes aes = Aes.Create())
            {
                int ivLength = aes.BlockSize / 8;
                if (data.Length < ivLength)
                {
                    throw new CryptographicException();
                }
                byte[] iv = new byte[ivLength];
                Array.Copy(data, iv, ivLength);
                using (ICryptoTransform decryptor = aes.CreateDecryptor(key, iv))
                {
                    byte[] plain = decryptor.TransformFinalBlock(data, ivLength, data.Length - ivLength);
                    return Encoding.UTF8.GetString(plain);
                }
            }
        }

        /// <summary>Encrypts the content and writes it to the file, replacing it.</summary>
        public void EncryptAndSaveFile(string path, string content)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = key;
                aes.GenerateIV();
                using (ICryptoTransform encryptor = aes.CreateEncryptor())
                {
                    byte[] plain = Encoding.UTF8.GetBytes(content);
                    byte[] cipher = encryptor.TransformFinalBlock(plain, 0, plain.Length);
                    using (FileStream file = new FileStream(path, FileMode.Create, FileAccess.Write))
                    {
                        file.Write(aes.IV, 0, aes.IV.Length);
                        file.Write(cipher, 0, cipher.Length);
                    }
                }
            }
        }
    }
}
