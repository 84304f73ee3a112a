/*
 * Makes SnmpPmlImpl available as a public adaptor class whose constructor passes true to the base.
 */
using IXVEVO.ProactiveServices.Rha;
using IXVEVO.ProactiveServices.Solutions.SolutionObjectModel;
using IXVEVO.ProactiveServices.DataAdaptors.Exceptions;

namespace IXVEVO.ProactiveServices.DataAdaptors
{
    public class Snmp:SnmpPmlImpl
    {
        public Snmp():base(true)
        {
        }
    }
}
