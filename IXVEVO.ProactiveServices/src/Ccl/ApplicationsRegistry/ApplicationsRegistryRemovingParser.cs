/*
 * Targets Application items under a RadarRegisteredApplications root; items whose Name child text
 * differs from applicationName are kept, and if nothing is removed GetParsedContent returns null.
 */
using IXVEVO.ProactiveServices.Ccl.DataFile;

namespace IXVEVO.ProactiveServices.Ccl.ApplicationsRegistry
{
    internal class ApplicationsRegistryRemovingParser : DataFileRemovingParser
    {
        internal ApplicationsRegistryRemovingParser(string applicationName)
            : base("RadarRegisteredApplications", "Application")
        {
            Condition condition = new Condition();
            condition.Name = "Name";
            condition.Value = applicationName;

            Conditions.Add(condition);
        }
    }
}
