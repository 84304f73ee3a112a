using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;

namespace Com.Hp.Evraria.Lfp.Pu.Nfib.Data
{
    public class FibMessageInspector : IClientMessageInspector
    {
        public void AfterReceiveReply(ref Message reply, object correlationState)
        {
        }

        /// <summary>
        /// This algorith overrides the conususme of the request, so no error will be produced.
        /// </summary>
        public object BeforeSendRequest(ref Message request, IClientChannel channel)
        {
            // Null is returned as the correlation state. AfterReceiveReply ignores that state, and
            // the outgoing request is passed on unchanged.
            return null;
        }
    }
}
