/*
 * Parses a version string into an array of numeric parts and orders two such values part by part.
 * The declared format limits the value to one to four parts. Every comparison operator overridden
 * here goes through one Compare, so equality and ordering always agree. Parts missing from the
 * shorter version count as 0, so "1.2" equals "1.2.0".
 */
using System;
using System.Globalization;
using IXVEVO.ProactiveServices.Solutions.SolutionObjectModel;

namespace IXVEVO.ProactiveServices.Engine
{
    /// <summary>
    /// A version operand ("1.2.3.4"): compared part by part as numbers, missing parts counting as 0.
    /// </summary>
    internal class VersionData : SolutionData
    {
        #region Fields

        /// <summary>
        /// One entry per dot-separated part, each a non-negative number, set by SetData in the
        /// constructor.
        /// </summary>
        private long[] m_data;

        #endregion

        #region Constructors

        public VersionData(DataFormat format, int startIndex, int length, string value)
        {
            this.m_actualData = this.ExtractString(startIndex, length, value);

            // Only the substring picked by startIndex and length is parsed, not the whole value.
            this.SetData(format, m_actualData);
        }

        #endregion

        #region Overridden methods

        protected override bool Equal(SolutionData rightValue)
        {
            return Compare(rightValue) == 0;
        }

        protected override bool NotEqual(SolutionData rightValue)
        {
            return Compare(rightValue) != 0;
        }

        protected override bool Greater(SolutionData rightValue)
        {
            return Compare(rightValue) > 0;
        }

        protected override bool Smaller(SolutionData rightValue)
        {
            return Compare(rightValue) < 0;
        }

        protected override bool GreaterOrEqual(SolutionData rightValue)
        {
            return Compare(rightValue) >= 0;
        }

        protected override bool SmallerOrEqual(SolutionData rightValue)
        {
            return Compare(rightValue) <= 0;
        }

        #endregion

        #region Private Methods

        private int Compare(SolutionData rightValue)
        {
            long[] right = (rightValue as VersionData).m_data;
            int count = Math.Max(m_data.Length, right.Length);
            for (int i = 0; i < count; i++)
            {
                long left = i < m_data.Length ? m_data[i] : 0;
                long other = i < right.Length ? right[i] : 0;
                if (left != other)
                {
                    // The comparison is numeric, not textual: "1.10" is greater than "1.9" because
                    // 10 > 9.
                    return left < other ? -1 : 1;
                }
            }
            return 0;
        }

        private void SetData(DataFormat format, string value)
        {
            int dots;
            // The format gives the most dots allowed, not an exact count: "1" passes as
            // ThreeDotVersion, but "1.2.3" fails as OneDotVersion because it has three parts.
            switch (format)
            {
                case DataFormat.NoDotVersion:
                    dots = 0;
                    break;
                case DataFormat.OneDotVersion:
                    dots = 1;
                    break;
                case DataFormat.TwoDotVersion:
                    dots = 2;
                    break;
                case DataFormat.ThreeDotVersion:
                    dots = 3;
                    break;
                default:
                    throw new FormatException("Format is wrongly set to " + format.ToString());
            }

            string[] parts = value.Trim().Split('.');
            if (parts.Length > dots + 1)
            {
                throw new FormatException(value + " is not a version");
            }
            m_data = new long[parts.Length];
            for (int i = 0; i < parts.Length; i++)
            {
                // NumberStyles.None takes digits only, so a sign, an inner space or an empty part,
                // as in "1..2" or an empty value, makes the whole version invalid.
                if (!long.TryParse(parts[i], NumberStyles.None, CultureInfo.InvariantCulture, out m_data[i]))
                {
                    throw new FormatException(value + " is not a version");
                }
            }
        }

        #endregion
    }
}
