using System;
using System.Globalization;
using IXVEVO.ProactiveServices.Solutions.SolutionObjectModel;

namespace IXVEVO.ProactiveServices.Engine
{
    /// <summary>
    /// This class is the implementation of float data type. In the solution, there can be a 
    /// lot of comparison types, like Less, Greater, Equal, NotEqual etc.
    /// </summary>
    internal class NumberData : SolutionData
    {
        #region Fields

        /// <summary>
        /// Stored as a float, so values with more than about 7 significant digits lose precision
        /// and Equal can treat nearby values as the same.
        /// </summary>
        private float m_data;
        #endregion
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="format"></param>
        /// <param name="value"></param>
        public NumberData(DataFormat format, int startIndex, int length, string value)
        {
            this.m_actualData = this.ExtractString(startIndex, length, value);

            this.SetData(format, m_actualData);
        }
        #endregion
        #region Overrriden methods (Different ways to compare relationships.)

        /// <summary>
        /// Determines if this equals to other.
        /// </summary>
        /// <param name="rightValue"></param>
        /// <returns></returns>
        protected override bool Equal(SolutionData rightValue)
        {
            bool result = (this.m_data == (rightValue as NumberData).m_data);

            return result;
        }

        /// <summary>
        /// Determines if this does not equal to other.
        /// </summary>
        /// <param name="rightValue"></param>
        /// <returns></returns>
        protected override bool NotEqual(SolutionData rightValue)
        {
            // Written as a negated equality so that NaN compares as not equal.
            bool result = !(this.m_data == (rightValue as NumberData).m_data);

            return result;
        }

        /// <summary>
        /// Determines if this is greater than others.
        /// </summary>
        /// <param name="rightValue"></param>
        /// <returns></returns>
        protected override bool Greater(SolutionData rightValue)
        {
            bool result = (this.m_data > (rightValue as NumberData).m_data);

            return result;
        }

        /// <summary>
        /// Determines if this is smaller than others.
        /// </summary>
        /// <param name="rightValue"></param>
        /// <returns></returns>
        protected override bool Smaller(SolutionData rightValue)
        {
            bool result = (this.m_data < (rightValue as NumberData).m_data);

            return result;
        }

        /// <summary>
        /// Determines if this is greater than or equal to others.
        /// </summary>
        /// <param name="rightValue"></param>
        /// <returns></returns>
        protected override bool GreaterOrEqual(SolutionData rightValue)
        {
            bool result = (this.m_data >= (rightValue as NumberData).m_data);

            return result;
        }

        /// <summary>
        /// Determines if this is smaller than or equal to others.
        /// </summary>
        /// <param name="rightValue"></param>
        /// <returns></returns>
        protected override bool SmallerOrEqual(SolutionData rightValue)
        {
            bool result = (this.m_data <= (rightValue as NumberData).m_data);

            return result;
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
            // Invariant culture with NumberStyles.Number: "1,234.5" parses, but a comma as the
            // decimal separator or an exponent does not.
            if (!float.TryParse(
                value,
                NumberStyles.Number,
                CultureInfo.InvariantCulture,
                out m_data))
            {
                // Thrown from the constructor, so a value that is not a number fails before any
                // comparison is attempted.
                throw new FormatException(value + " is not float");
            }
        }

        #endregion
    }
}
