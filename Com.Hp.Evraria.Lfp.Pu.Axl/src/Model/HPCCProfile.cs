namespace Com.Hp.Evraria.Lfp.Pu.Axl.Model
{
    using System;

    /// <summary>
    /// This type contains all the characteristics of a color center profile. The profiles
    /// use to be described in an XML file called <c>printerID.xml</c>.
    /// </summary>
    public class HPCCProfile
    {
        /// <summary>
        /// The name of the ICC of the profile.
        /// </summary>
        private string iccName = string.Empty;

        /// <summary>
        /// The date when the profile was created.
        /// </summary>
        private string profilingDate = string.Empty;

        /// <summary>
        /// The gloss Enhancer Type when the profile was created.
        /// </summary>
        private HPCCGlossEnhancerType glossEnhancer;

        /// <summary>
        /// Gets or sets the name of the ICC profile file.
        /// </summary>
        /// <value>The name of the ICC profile file.</value>
        public string IccName
        {
            // Starts as the empty string rather than null, but the setter accepts any value, null
            // included, without checks.
            get { return this.iccName; }
            set { this.iccName = value; }
        }

        /// <summary>
        /// Gets or sets the date when the profile was created.
        /// </summary>
        /// <value>The date when the profile was created.</value>
        public string ProfilingDate
        {
            // The date is kept as text exactly as supplied; no parsing or format check is done
            // here.
            get { return this.profilingDate; }
            set { this.profilingDate = value; }
        }

        /// <summary>
        /// Gets or sets the gloss Enhancer Type when the profile was created.
        /// </summary>
        /// <value>The gloss Enhancer Type when the profile was created.</value>
        public HPCCGlossEnhancerType GlossEnhancer
        {
            // Holds the enum's zero value when never assigned.
            get { return this.glossEnhancer; }
            set { this.glossEnhancer = value; }
        }
    }
}
