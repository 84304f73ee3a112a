/*
 * Fills the printer whitelist with a fixed set of 28 model-name patterns and stamps it with
 * version 1.2 and the current local time. This replaces the empty array the base constructor
 * creates.
 */
using System;
using System.Globalization;

namespace Com.Hp.Evraria.Lfp.Pu.Nfib.Data
{
    public class FibWhitelistDefault : FibWhitelist
    {
        public FibWhitelistDefault()
        {
            this.FibCoreVersion = "1.2";
            this.ServerTimestamp = DateTime.Now.ToString("u", CultureInfo.InvariantCulture);
            // Each entry begins "HP Design[J|j]et " followed by a model. Most entries end in "*",
            // the last five have a space before the "*", and "T120" has no "*". The trailing comma
            // after the last entry is legal in a C# array initializer.
            this.DataWhitelist = new string[] {
                "HP Design[J|j]et D5800*",
                "HP Design[J|j]et T1100*",
                "HP Design[J|j]et T1120*",
                "HP Design[J|j]et T1200*",
                "HP Design[J|j]et T120",
                "HP Design[J|j]et T520*",
                "HP Design[J|j]et T610*",
                "HP Design[J|j]et T620*",
                "HP Design[J|j]et T7100*",
                "HP Design[J|j]et T7200*",
                "HP Design[J|j]et T770*",
                "HP Design[J|j]et Z2100*",
                "HP Design[J|j]et Z3100*",
                "HP Design[J|j]et Z3200*",
                "HP Design[J|j]et Z5200*",
                "HP Design[J|j]et Z6100*",
                "HP Design[J|j]et Z6200*",
                "HP Design[J|j]et Z6600*",
                "HP Design[J|j]et Z6610*",
                "HP Design[J|j]et Z6800*",
                "HP Design[J|j]et Z6810*",
                "HP Design[J|j]et T730*",
                "HP Design[J|j]et T830*",
                "HP Design[J|j]et T100 *",
                "HP Design[J|j]et T125 *",
                "HP Design[J|j]et T130 *",
                "HP Design[J|j]et T525 *",
                "HP Design[J|j]et T530 *",
            };
        }
    }
}
