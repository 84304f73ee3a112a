namespace Com.Hp.Evraria.Lfp.Pu.Nfib.Helper
{
    using Com.Hp.Evraria.Lfp.Pu.Nfib.Interfaces;

    /// <summary>
    /// Class to get a Helper
    /// </summary>
    public static class NFiboHelper
    {
        /// <summary>
        /// Gets the right helper according for a fibohelper type incoming
        /// </summary>
        /// <param name="type">Represents the Fibohelper type</param>
        /// <returns>Returns the Helper instance</returns>
        public static IFiboHelper GetHelper(FiboHelperType type)
        {
            IFiboHelper helper = null;
            // Only LEDM has a helper. XDM and any other value return null, so callers must check
            // the result before use.
            switch (type)
            {
                case FiboHelperType.LEDM:
                    helper = new NFiboHelperLEDM();
                    break;

                case FiboHelperType.XDM:
                default:
                    break;
            }

            return helper;
        }
    }
}
