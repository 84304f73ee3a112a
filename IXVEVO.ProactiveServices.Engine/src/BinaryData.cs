using System;
using System.Globalization;
using IXVEVO.ProactiveServices.Solutions.SolutionObjectModel;

namespace IXVEVO.ProactiveServices.Engine
{
    /// <summary>
    /// Hex byte text such as "A5 00 EE". It keeps the string comparisons of StringData, but start
    /// and length count bytes instead of characters.
    /// </summary>
    internal class BinaryData : StringData
    {
        #region Constructors

        /// <summary>
        /// The format is restricted to two data type: Normal such as "A5 00 EE EE", "A5 00 EE.*" or NoCase.
        /// </summary>
        /// <param name="format"></param>
        /// <param name="start"></param>
        /// <param name="length"></param>
        /// <param name="value"></param>
        public BinaryData(DataFormat format, int startIndex, int length, string value)
        {
            // Calls the byte-based ExtractString declared here, which hides the base method; it
            // does not override it.
            this.m_actualData = this.ExtractString(startIndex, length, value);

            this.SetData(format, this.m_actualData);
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Specific implementation here.
        /// </summary>
        /// <param name="startIndex"></param>
        /// <param name="length"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        protected string ExtractString(int startIndex, int length, string value)
        {
            // Each byte takes three characters, two hex digits and a space, and the final byte has
            // no trailing space. Example: start 1, length 2 on "A5 00 EE" reads from character 3
            // for 5 characters, giving "00 EE". A length of 0 gives -1, which the base treats as
            // the rest of the string.
            return base.ExtractString(startIndex * 3, length * 3 - 1, value);
        }

        /// <summary>
        /// This method will initialize the data of the class according to the given paramters.
        /// So:
        /// Apartfrom the setting, this method will only be called at the very begining of the instantiation of this class.
        /// </summary>
        /// <param name="format"></param>
        /// <param name="value"></param>
        private void SetData(DataFormat format, string value)
        {
            // Always lower-cased regardless of format. m_format takes the given format, and
            // VerifyData compares the two sides on that value.
            this.m_format = format;
            this.m_data = value.ToLowerInvariant();
            // Validation only: each space-separated token must parse as one hex byte, so a double
            // space or an empty slice throws FormatException.
            foreach (string byteStr in value.Split(' '))
            {
                byte decimalValue;
                if (!byte.TryParse(byteStr, NumberStyles.AllowHexSpecifier, null, out decimalValue))
                {
                    throw new FormatException(this.m_data);
                }
            }
        }

        #endregion
    }

}
