/*
 * Serial-number data that lower-cases the extracted text whatever the format, so equality and the
 * other StringData operations become case-insensitive. Before any binary comparison, VerifyData
 * left-pads the shorter of the two strings with '0' so both have equal length. Greater and Smaller
 * then compare those padded strings, and the "or equal" forms are their negations.
 */
using System;
using System.Globalization;
using IXVEVO.ProactiveServices.Solutions.SolutionObjectModel;

namespace IXVEVO.ProactiveServices.Engine
{
    internal class SerialData : StringData
    {
        #region Constructors

        /// <summary>
        /// LaserJet N4610_0000000-z
        /// N4610_0000000-z
        /// </summary>
        /// <param name="format"></param>
        /// <param name="start"></param>
        /// <param name="length"></param>
        /// <param name="value"></param>
        public SerialData(DataFormat format, int startIndex, int length, string value)
        {
            // Uses the character-based slice from SolutionData, unlike BinaryData, which scales
            // the indices.
            this.m_actualData = this.ExtractString(startIndex, length, value);

            this.SetData(format, m_actualData);
        }

        #endregion

        #region Overridden methods (This class supports more functionality in relationship comparison.)

        protected override bool Greater(SolutionData rightValue)
        {
            SerialData rightData = rightValue as SerialData;
            // The compare uses the invariant culture rather than ordinal order, so it follows
            // linguistic ordering. Case is ignored, although both sides are already lower-case.
            bool result = string.Compare(m_data, rightData.m_data, true, CultureInfo.InvariantCulture) > 0;

            return result;
        }

        protected override bool Smaller(SolutionData rightValue)
        {
            SerialData rightData = rightValue as SerialData;
            bool result = string.Compare(m_data, rightData.m_data, true, CultureInfo.InvariantCulture) < 0;

            return result;
        }

        /// <summary>
        /// Defined as "not Smaller", so any pair that is not Smaller counts as GreaterOrEqual.
        /// </summary>
        protected override bool GreaterOrEqual(SolutionData rightValue)
        {
            bool result = !Smaller(rightValue);

            return result;
        }

        protected override bool SmallerOrEqual(SolutionData rightValue)
        {
            bool result = !Greater(rightValue);

            return result;
        }

        #region Private Methods

        private void SetData(DataFormat format, string value)
        {
            // Always lower-cased regardless of format. m_format takes the given format; the
            // VerifyData override below ignores it.
            this.m_format = format;
            this.m_data = value.ToLowerInvariant();
        }

        /// <summary>
        /// The format is string.
        /// This method will handle the length difference between the two serial strings.
        /// </summary>
        /// <param name="rightValue"></param>
        /// <returns></returns>
        protected override bool VerifyData(SolutionData rightValue)
        {
            // This check accepts any SerialData without comparing formats. Any other type returns
            // false, which makes BinaryCompare report Error.
            SerialData data;
            bool verified = false;

            if ((data = rightValue as SerialData) != null)
            {
                // Padding rewrites the stored m_data of both objects, so it persists after the
                // comparison. For example, "ab12" and "7" become "ab12" and "0007".
                MakeSameLength(ref m_data, ref data.m_data);
                verified = true;
            }

            return verified;
        }

        #endregion

        #endregion
    }

}
