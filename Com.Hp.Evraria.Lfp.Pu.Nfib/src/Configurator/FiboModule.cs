namespace Com.Hp.Evraria.Lfp.Pu.Nfib.Configurator
{
    using System.Collections.Generic;

    /// <summary>
    /// Module Fibonacci List.
    /// </summary>
    public enum FiboModule
    {
        /// <summary>
        /// Sender Module
        /// </summary>
        Sender,

        /// <summary>
        /// Scheduler Module
        /// </summary>
        Scheduler,

        /// <summary>
        /// Business Module
        /// </summary>
        Business,

        /// <summary>
        /// UUID Module
        /// </summary>
        UUID
    }
}
