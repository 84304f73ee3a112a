/*
 * Ties the Ledm device ticket to DeviceTicketType.Ledm by overriding GetTicketType, which returns
 * that constant and keeps no state.
 */
using IXVEVO.ProactiveServices.Rha;
using IXVEVO.ProactiveServices.Solutions.SolutionObjectModel;
using IXVEVO.ProactiveServices.DataAdaptors.Exceptions;

namespace IXVEVO.ProactiveServices.DataAdaptors
{
    /// <summary>
    /// Device ticket of the Ledm type.
    /// </summary>
    public class Ledm:DeviceTicket
    {
        protected internal override DeviceTicketType GetTicketType()
        {
            return DeviceTicketType.Ledm;
        }
    }
}
