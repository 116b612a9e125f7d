/*
 * Calls WritePdaInfo on the headers of each outgoing request and returns null as correlation
 * state; replies are left untouched.
 */
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;
using MoDel.Extensions;

namespace MoDel.WCF
{
    public class WcfHeadersMessageInspector :IClientMessageInspector
    {
		public object BeforeSendRequest(ref Message request, IClientChannel channel)
		{
            request.Headers.WritePdaInfo();
            return null;
        }

        public void AfterReceiveReply(ref Message reply, object correlationState)
        {
        }
    }
}
