/*
 * Validates a bound value against a regular expression that ignores case.
 */
using System.Windows.Controls;
using System.Text.RegularExpressions;

namespace TorleTec.ValidationRules
{
    public class RegexValidationRule : ValidationRule
    {
        private string m_pattern;
        private Regex m_regex;
        /// <summary>
        /// Setting the pattern compiles a new Regex at once, so an invalid pattern throws here
        /// rather than during validation.
        /// </summary>
        public string Pattern
        {
            get
            {
                return m_pattern;
            }
            set
            {
                m_pattern = value;
                m_regex = new Regex(m_pattern, RegexOptions.IgnoreCase);
            }
        }

        /// <summary>
        /// Null fails. Any other value is tested by its ToString, and a match anywhere counts, so
        /// "\d+" accepts "ab12" unless the pattern is anchored.
        /// </summary>
        public override ValidationResult Validate(object value, System.Globalization.CultureInfo ultureInfo)
        {
            if (value == null || !m_regex.Match(value.ToString()).Success)
            {
                return new ValidationResult(false, "The value is not a valid");
            }
            else
            {
                return new ValidationResult(true, null);
            }
        }
    }
}
