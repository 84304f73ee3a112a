/*
 * Default formatter that produces display text by calling the item's ToString.
 */
namespace TorleTec.Controls.AutoCompleteTextBox
{
    public class AutoCompleteDefaultFormatter : IAutoCompleteFormatter
    {
        #region IAutoCompleteFormatter Members

        public string Format(object o)
        {
            return o.ToString();
        }

        #endregion
    }
}
