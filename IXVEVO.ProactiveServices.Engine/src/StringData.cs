using System;
using System.Globalization;
using System.Text.RegularExpressions;
using IXVEVO.ProactiveServices.Solutions.SolutionObjectModel;

namespace IXVEVO.ProactiveServices.Engine
{
    /// <summary>
    /// This solution data class represents the normal string data type. 
    /// It comes from the whole original string.
    /// </summary>
    internal class StringData : SolutionData
    {
        #region Fields

        /// <summary>
        /// Comparison form of the text; lower-cased when the format is NoCase, otherwise as
        /// extracted.
        /// </summary>
        protected string m_data;

        /// <summary>
        /// Both operands must have the same format, because VerifyData rejects a mismatch, so
        /// NoCase data is always compared with NoCase data.
        /// </summary>
        protected DataFormat m_format;
        #endregion

        /// <summary>
        /// Default constructor
        /// </summary>
        public StringData()
        {
        }

        /// <summary>
        /// This is the main constructor, which take string for now. Later, more types 
        /// will be supported. But user of this class will not notice difference because
        /// the implementation is hidden.
        /// </summary>
        /// <param name="format"></param>
        /// <param name="value"></param>
        public StringData(DataFormat format, int startIndex, int length, string value)
        {
            // The right value in a rule is built the same way, so the start and length slice apply
            // to it as well.
            this.m_actualData = this.ExtractString(startIndex, length, value);

            this.SetData(format, m_actualData);
        }


        #region Overriden methods (The following methods are used as comparison tools.)

        /// <summary>
        /// Determines if this equals the other one.
        /// </summary>
        /// <param name="rightValue"></param>
        /// <returns></returns>
        protected override bool Equal(SolutionData rightValue)
        {
            // VerifyData has already checked the type, so the cast cannot give null here.
            bool result = (this.m_data == (rightValue as StringData).m_data);

            return result;
        }

        /// <summary>
        /// Determines if this does not equal the other one.
        /// </summary>
        /// <param name="rightValue"></param>
        /// <returns></returns>
        protected override bool NotEqual(SolutionData rightValue)
        {
            bool result = (this.m_data != (rightValue as StringData).m_data);

            return result;
        }

        /// <summary>
        /// This method determines if this matches the other one. 
        /// You can specify if you want ignore the case in the parameter rightValue.Format.
        /// The default configuration is ignore the case. The matched value is the left value.
        /// </summary>
        /// <param name="rightValue"></param>
        /// <returns></returns>
        protected override bool Matches(SolutionData rightValue)
        {
            StringData rightData = rightValue as StringData;

            // For NoCase the pattern is taken from the original text so that uppercase constructs
            // such as character classes keep their meaning; IgnoreCase handles the case.
            RegexOptions regexOptions = RegexOptions.CultureInvariant;

            if (rightData.m_format == DataFormat.NoCase)
            {
                regexOptions |= RegexOptions.IgnoreCase;
            }

            // The right value is used as the regular expression pattern; an invalid pattern throws
            // ArgumentException, which BinaryCompare does not catch.
            Regex regex = new Regex(rightData.m_format == DataFormat.NoCase ? rightData.m_actualData : rightData.m_data, regexOptions);

            // IsMatch is unanchored, so the pattern may match anywhere in the left value unless it
            // uses ^ or $.
            bool result = regex.IsMatch(this.m_data);

            return result;
        }

        /// <summary>
        /// This method determines if this DOESN'T match the other one. 
        /// You can specify if you want ignore the case in the parameter rightValue.Format.
        /// The default configuration is ignore the case.
        /// Note that VerifyData() should deal with your desired length comparison.
        /// </summary>
        /// <param name="rightValue"></param>
        /// <returns></returns>
        protected override bool NotMatches(SolutionData rightValue)
        {
            bool result = !this.Matches(rightValue);

            return result;
        }

        /// <summary>
        /// This method determines if this contains the other one. 
        /// Note that this is not likely LINQuery contains, which requires all the characters 
        /// in the left part are the same as the right part.
        /// </summary>
        /// <param name="rightValue"></param>
        protected override bool Contains(SolutionData rightValue)
        {
            // Ordinal substring test; an empty right value always matches.
            bool result = this.m_data.Contains((rightValue as StringData).m_data);

            return result;
        }

        /// <summary>
        /// This method determines if this starts with the other one. 
        /// The comparison is case sensitive.
        /// </summary>
        /// <param name="rightValue"></param>
        protected override bool StartsWith(SolutionData rightValue)
        {
            // Case is effectively ignored for NoCase data because both sides were lowered in
            // SetData.
            bool result = this.m_data.StartsWith((rightValue as StringData).m_data, false, CultureInfo.InvariantCulture);

            return result;
        }

        /// <summary>
        /// This method determines if this ends with the other one. 
        /// The comparison is case sensitive.
        /// </summary>
        /// <param name="rightValue"></param>
        protected override bool EndsWith(SolutionData rightValue)
        {
            bool result = this.m_data.EndsWith((rightValue as StringData).m_data, false, CultureInfo.InvariantCulture);

            return result;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// This method will initialize the data of the class according to the given paramters.
        /// So:
        /// Apartfrom the setting, this method will only be called at the very begining of the instantiation of this class.
        /// </summary>
        /// <param name="format"></param>
        /// <param name="value"></param>
        private void SetData(DataFormat format, string value)
        {
            this.m_format = format;

            // Any format other than NoCase or Normal fails construction with FormatException.
            switch (format)
            {
                case DataFormat.NoCase:
                    // Lower-cased with the invariant culture so results do not depend on the
                    // system language.
                    this.m_data = value.ToLowerInvariant();
                    break;
                case DataFormat.Normal:
                    this.m_data = value;
                    break;
                default:
                    throw new FormatException("Format is wrongly set to " + format.ToString());
            }
        }

        protected override bool VerifyData(SolutionData rightValue)
        {
            StringData data;

            bool verified = false;

            // Besides matching type, both sides must share the same format; otherwise
            // BinaryCompare reports Error.
            if ((data = rightValue as StringData) != null && this.m_format == data.m_format)
            {
                verified = true;
            }

            return verified;
        }
        #endregion
    }
}
