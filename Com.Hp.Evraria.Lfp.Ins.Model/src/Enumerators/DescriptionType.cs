namespace Com.Hp.Evraria.Lfp.Ins.Model.Enumerators
{
    /// <summary>
    /// The text of a component; its value is the index of that text among the component's S
    /// elements in the localization file (title, short, long).
    /// </summary>
    public enum DescriptionType
    {
        Title = 0,
        Short = 1,
        Long = 2
    }
}
