using System;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;

namespace Com.Hp.Evraria.Lfp.Pu.Nfib.Utils
{
    /// <summary>
    /// This library contains a set of secure algorithms.
    /// </summary>
    public static class NFiboSecureAlgorithms
    {
        /// <summary>
        /// This algorith easure convert a secured input string in a md5 hash string.
        /// </summary>
        /// <param name="input">
        /// he string to be converterted.
        /// </param>
        /// <returns>
        /// The converterted string.
        /// </returns>
        public static string ConvertStringToMD5Hash(string input)
        {
            // The hex digits are lowercase. VerifyMD5Hash therefore compares without regard to
            // case.
            using (MD5 md5Hash = MD5.Create())
            {
                // First line, hash the text from the xml.
                byte[] data = md5Hash.ComputeHash(Encoding.UTF8.GetBytes(input));

                // Create a new Stringbuilder to collect the bytes and create a string.
                StringBuilder sBuilder = new StringBuilder();

                // Loop through each byte of the hashed data 
                // and format each one as a hexadecimal string.
                for (int i = 0; i < data.Length; i++)
                {
                    // "x2" pads each byte to two digits, so the 16 MD5 bytes always give 32
                    // characters.
                    sBuilder.Append(data[i].ToString("x2", CultureInfo.InvariantCulture));
                }
            
                // Return the hexadecimal string.
                return sBuilder.ToString();
            }
        }

        /// <summary>
        /// This algorith easure convert a secured input string in a md5 hash string.
        /// </summary>
        /// <param name="input">
        /// The array to be converterted.
        /// </param>
        /// <returns>
        /// The converterted string.
        /// </returns>
        public static string ConvertBytesArrayToMD5Hash(byte[] input)
        {
            string hashedString = String.Empty;
            // A null or zero-length array returns String.Empty rather than the hash of empty
            // input.
            if ((input != null) && (input.Length > 0))
            {
                using (MD5 md5Hash = MD5.Create())
                {
                    // First line, hash the text from the xml.
                    byte[] data = md5Hash.ComputeHash(input, 0, input.Length);

                    // Create a new Stringbuilder to collect the bytes and create a string.
                    StringBuilder sBuilder = new StringBuilder();

                    // Loop through each byte of the hashed data 
                    // and format each one as a hexadecimal string.
                    for (int i = 0; i < data.Length; i++)
                    {
                        sBuilder.Append(data[i].ToString("x2", CultureInfo.InvariantCulture));
                    }

                    // Return the hexadecimal string.
                    hashedString = sBuilder.ToString();
                }
            }

            return hashedString;
        }

        /// <summary>
        /// This algorith easure verifies the input string matches with the hash string.
        /// </summary>
        /// <param name="input">
        /// The string hashed.
        /// </param>
        /// <param name="hash">
        /// The hash string.
        /// </param>
        /// <returns>
        /// A boolean indicating if the strings match.
        /// </returns>
        public static bool VerifyMD5Hash(string input, string hash)
        {
            bool isValid = false;
            string hashOfInput = ConvertStringToMD5Hash(input);
            // The comparison is ordinal and ignores case, so an uppercase hex hash also matches. A
            // null hash never matches.
            if (StringComparer.OrdinalIgnoreCase.Compare(hashOfInput, hash) == 0)
            {
                isValid = true;
            }

            return isValid;
        }

        /// <summary>
        /// This algorith easure convert a secured input string in SHA1 hash string.
        /// </summary>
        /// <param name="input">
        /// The string to be converterted.
        /// </param>
        /// <returns>
        /// The converterted string.
        /// </returns>
        public static string ConvertToSHAHash(string input)
        {
            using (SHA1 sha1Hash = SHA1.Create())
            {
                String strTest = string.Empty;
                // A null input is hashed as the empty string. Surrounding whitespace is trimmed,
                // so " a " and "a" give the same hash.
                if (input != null)
                {
                    strTest = input.Trim();
                }

                // ASCII encoding turns each non-ASCII character into '?', so different non-ASCII
                // strings of equal length can hash the same.
                ASCIIEncoding ascEncode = new ASCIIEncoding();

                byte[] byteArr = null;
                StringBuilder finalSha = new StringBuilder();
                byteArr = sha1Hash.ComputeHash(ascEncode.GetBytes(strTest));
                for (int i = 0; i < byteArr.Length; i++)
                {
                    // The output is 40 lowercase hex characters, from the 20 bytes of SHA-1.
                    finalSha.AppendFormat("{0:x2}", byteArr[i]);
                }

                return finalSha.ToString();
            }
        }
    }
}
