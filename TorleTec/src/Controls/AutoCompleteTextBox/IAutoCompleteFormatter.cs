namespace TorleTec.Controls.AutoCompleteTextBox
{
    /// <summary>
    /// Turns an item into the text shown for it.
    /// </summary>
    public interface IAutoCompleteFormatter
    {
        string Format(object o);
    }
}
