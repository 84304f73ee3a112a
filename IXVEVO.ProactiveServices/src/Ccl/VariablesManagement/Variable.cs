namespace IXVEVO.ProactiveServices.Ccl.VariablesManagement
{
    /// <summary>
    /// A variable held by the <see cref="VariablesManager"/>: its value and where the value came from.
    /// </summary>
    internal class Variable
    {
        internal Variable()
        {
        }

        internal Variable(string name, VariableSource source)
        {
            Name = name;
            Source = source;
        }

        internal string Name { get; set; }

        internal string Value { get; set; }

        internal VariableSource Source { get; set; }
    }
}
