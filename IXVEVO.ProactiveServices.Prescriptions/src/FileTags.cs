namespace IXVEVO.ProactiveServices.Prescriptions
{
    /// <summary>
    /// States of the inbox removing parser. The parser steps from StartCurrentPres to
    /// StartCurVariable and from EndCurrentPres3 to EndVariable2 (and back) by adding or
    /// subtracting one, so those pairs must stay consecutive.
    /// </summary>
    internal static class FileTags
    {
        internal const int StartRoot = 0;
        internal const int StartRootElement = 1;
        internal const int StartSolution = 2;
        internal const int StartSID = 3;
        internal const int EndSolution = 4;
        internal const int EndSID = 5;
        internal const int StartCurrentPres = 6;
        internal const int StartCurVariable = 7;
        internal const int EndCurrentPres = 8;
        internal const int StartPres = 9;
        internal const int StartDID = 10;
        internal const int StartPresDevice = 11;
        internal const int EndPresDevice = 12;
        internal const int EndCurrentPres2 = 13;
        internal const int EndDevice = 14;
        internal const int EndCurrentPres3 = 15;
        internal const int EndVariable2 = 16;
    }
}
