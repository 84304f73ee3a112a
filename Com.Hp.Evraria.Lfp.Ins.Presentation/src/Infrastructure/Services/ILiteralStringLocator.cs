namespace Com.Hp.Evraria.Lfp.Ins.Infrastructure.Services
{
    /// <summary>
    /// Gives the text shown to the user for a literal id (the "lit..." keys).
    /// </summary>
    public interface ILiteralStringLocator
    {
        /// <summary>
        /// Returns the text of the given literal id.
        /// </summary>
        string GetStringNames(string idValue);
    }
}
