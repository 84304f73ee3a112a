/*
 * Turns one operand text into either a calendar date or a count of days, according to the
 * variable's DataFormat, and answers the comparison and time-window operators for it. The
 * constructor keeps the extracted text and hands it to SetData, which fills one of the two fields.
 * The ordering operators compare the dates of two DateData operands. The window operators test
 * this operand's date against a range that starts or ends today; Within demands that this operand
 * is a date, and Days demands that the right one is a count.
 */
using System;
using System.Globalization;
using IXVEVO.ProactiveServices.Solutions.SolutionObjectModel;

namespace IXVEVO.ProactiveServices.Engine
{
    /// <summary>
    /// A date operand. The text is read in the variable's date format; a whole number stands for a
    /// count of days (the right operand of lastDays and nextDays).
    /// </summary>
    internal class DateData : SolutionData
    {
        #region Fields

        /// <summary>
        /// The parsed date with its time of day removed; left at its default when the text was read
        /// as a count of days.
        /// </summary>
        private DateTime m_data;

        /// <summary>
        /// The count of days, or -1 when the text was read as a date; parsing accepts no sign, so
        /// -1 never comes from input.
        /// </summary>
        private int m_days = -1;

        #endregion

        #region Constructors

        public DateData(DataFormat format, int startIndex, int length, string value)
        {
            this.m_actualData = this.ExtractString(startIndex, length, value);

            this.SetData(format, m_actualData);
        }

        #endregion

        #region Overridden methods

        protected override bool Equal(SolutionData rightValue)
        {
            return this.m_data == (rightValue as DateData).m_data;
        }

        protected override bool NotEqual(SolutionData rightValue)
        {
            return this.m_data != (rightValue as DateData).m_data;
        }

        protected override bool Greater(SolutionData rightValue)
        {
            return this.m_data > (rightValue as DateData).m_data;
        }

        protected override bool Smaller(SolutionData rightValue)
        {
            return this.m_data < (rightValue as DateData).m_data;
        }

        protected override bool GreaterOrEqual(SolutionData rightValue)
        {
            return this.m_data >= (rightValue as DateData).m_data;
        }

        protected override bool SmallerOrEqual(SolutionData rightValue)
        {
            return this.m_data <= (rightValue as DateData).m_data;
        }

        protected override bool LastDays(SolutionData rightValue)
        {
            // Both ends are included: with a right operand of 7 the window runs from seven days
            // before today to today, so eight calendar days match.
            return Within(DateTime.Today.AddDays(-Days(rightValue)), DateTime.Today);
        }

        protected override bool NextDays(SolutionData rightValue)
        {
            return Within(DateTime.Today, DateTime.Today.AddDays(Days(rightValue)));
        }

        protected override bool NextWeek()
        {
            return Within(DateTime.Today, DateTime.Today.AddDays(7));
        }

        protected override bool NextMonth()
        {
            return Within(DateTime.Today, DateTime.Today.AddMonths(1));
        }

        protected override bool NextYear()
        {
            return Within(DateTime.Today, DateTime.Today.AddYears(1));
        }

        protected override bool PreviousWeek()
        {
            return Within(DateTime.Today.AddDays(-7), DateTime.Today);
        }

        protected override bool PreviousMonth()
        {
            return Within(DateTime.Today.AddMonths(-1), DateTime.Today);
        }

        protected override bool PreviousYear()
        {
            return Within(DateTime.Today.AddYears(-1), DateTime.Today);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// DateTime.Today is the local date at midnight and m_data is a local date without time, so
        /// whole days are compared.
        /// </summary>
        private bool Within(DateTime from, DateTime to)
        {
            if (m_days >= 0)
            {
                // A count of days is not a date.
                throw new InvalidOperationException(m_actualData + " is not a date");
            }
            return m_data >= from && m_data <= to;
        }

        private static int Days(SolutionData rightValue)
        {
            int days = (rightValue as DateData).m_days;
            if (days < 0)
            {
                throw new InvalidOperationException(rightValue.actualData + " is not a count of days");
            }
            return days;
        }

        private void SetData(DataFormat format, string value)
        {
            string[] patterns;
            switch (format)
            {
                case DataFormat.UndelimitedDate:
                    patterns = new string[] { "yyyyMMdd" };
                    break;
                case DataFormat.XDMDate:
                    patterns = new string[] { "yyyy-MM-dd", "yyyy-MM-ddTHH:mm:ss", "yyyy-MM-ddTHH:mm:ssZ", "yyyy-MM-ddTHH:mm:sszzz" };
                    break;
                case DataFormat.USDate:
                    patterns = new string[] { "MM/dd/yyyy", "M/d/yyyy" };
                    break;
                case DataFormat.EMEADate:
                    patterns = new string[] { "dd/MM/yyyy", "d/M/yyyy" };
                    break;
                case DataFormat.EpochSeconds:
                case DataFormat.FileTime:
                    // These formats are numbers only: with no pattern, text that is not a whole
                    // number falls through to the FormatException below.
                    patterns = new string[0];
                    break;
                default:
                    throw new FormatException("Format is wrongly set to " + format.ToString());
            }

            long number;
            // NumberStyles.None accepts digits only, so a sign, spaces or separators make isNumber
            // false.
            bool isNumber = long.TryParse(value, NumberStyles.None, CultureInfo.InvariantCulture, out number);
            if (format == DataFormat.EpochSeconds && isNumber)
            {
                // Seconds are counted from the Unix epoch in UTC; converting to local time before
                // taking .Date means the day can differ from the UTC day near midnight.
                m_data = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(number).ToLocalTime().Date;
            }
            else if (format == DataFormat.FileTime && isNumber)
            {
                // A Windows file time counts 100-nanosecond intervals in UTC; it is also reduced
                // to its local day.
                m_data = DateTime.FromFileTimeUtc(number).ToLocalTime().Date;
            }
            else if (patterns.Length > 0 && DateTime.TryParseExact(value, patterns, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out m_data))
            {
                // Patterns with a time part keep it, so it is dropped here; a text with Z or an
                // offset has already been converted to local time by the parse.
                m_data = m_data.Date;
            }
            else if (isNumber && number <= int.MaxValue)
            {
                // A whole number that is not a date in this format becomes a count: under
                // UndelimitedDate, "30" fails yyyyMMdd and gives 30 days. Under EpochSeconds or
                // FileTime every number is already a date, so those formats never give a count.
                m_days = (int)number;
            }
            else
            {
                throw new FormatException(value + " is not a date");
            }
        }

        #endregion
    }
}
