namespace Com.Hp.Evraria.Lfp.Pu.Axl.Services
{
    using System;
    using System.IO;
    using System.Security.Cryptography;
    using System.Text;

    /// <summary>
    /// Encrypts and decrypts the files that the application shares with the printer drivers
    /// (medialist.xml): AES with a key and vector derived from the seed, text in Base64.
    /// </summary>
    public class CryptographyService : ICryptographyService
    {
        private const string Seed = "Com.Hp.Evraria.Lfp.Pu.Axl.MediaList";

        private static readonly byte[] Salt = Encoding.UTF8.GetBytes("Com.Hp.Evraria.Lfp");

        private byte[] key;

        private byte[] vector;

        /// <summary>
        /// Derives the key and the vector from the seed.
        /// </summary>
        public void InitializeSeed()
        {
            using (Rfc2898DeriveBytes derive = new Rfc2898DeriveBytes(Seed, Salt, 1000))
            {
                this.key = derive.GetBytes(32);
                this.vector = derive.GetBytes(16);
            }
        }

        /// <summary>
        /// Encrypts the text given.
        /// </summary>
        /// <param name="original">The text.</param>
        /// <returns>The encrypted text, in Base64.</returns>
        public string Encrypt(string original)
        {
            using (Aes aes = this.CreateAes())
            using (ICryptoTransform encryptor = aes.CreateEncryptor())
            {
                byte[] plain = Encoding.UTF8.GetBytes(original ?? string.Empty);
                return Convert.ToBase64String(encryptor.TransformFinalBlock(plain, 0, plain.Length));
            }
        }

        /// <summary>
        /// Decrypts the text given.
        /// </summary>
        /// <param name="encrypted">The encrypted text, in Base64.</param>
        /// <returns>The text.</returns>
        public string Decrypt(string encrypted)
        {
            using (Aes aes = this.CreateAes())
            using (ICryptoTransform decryptor = aes.CreateDecryptor())
            {
                byte[] cipher = Convert.FromBase64String(encrypted ?? string.Empty);
                return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(cipher, 0, cipher.Length));
            }
        }

        private Aes CreateAes()
        {
            if (this.key == null)
            {
                this.InitializeSeed();
            }

            Aes aes = Aes.Create();
            aes.Key = this.key;
            aes.IV = this.vector;
            return aes;
        }
    }
}
