namespace Com.Hp.Evraria.Lfp.Pu.Axl.Utils
{
    /// <summary>
    /// SDK2 alert definition, as read from the printer's alert status document.
    /// </summary>
    public class SDK2AlertStatus
    {
        /// <summary>
        /// Gets or sets the full name (path) of the alert.
        /// </summary>
        public string FullName { get; set; }

        /// <summary>
        /// Gets or sets the type of the alert, taken from its full name.
        /// </summary>
        public string AlertType { get; set; }

        /// <summary>
        /// Gets or sets the severity of the alert.
        /// </summary>
        public string Severity { get; set; }

        /// <summary>
        /// Gets or sets the name of the alert.
        /// </summary>
        public string Name { get; set; }
    }
}
