/*
 * Bundles an application name with a prescription and its variables so they can be passed as one
 * value.
 */
using IXVEVO.ProactiveServices.Rha;
using IXVEVO.ProactiveServices.Prescriptions;

namespace IXVEVO.ProactiveServices.Prescriptions
{
    internal struct NewElementData
    {
        internal string applicationName;
        internal Prescription prescription;
        internal PrescriptionVariablesDictionary variables;
    }
}
