/*
 * A WCF client inspector that adds the session user to each outgoing request. The user object is
 * serialized into a header named "Identity" in the "LDAddonModules" namespace.
 */
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;
using Model;

namespace FenraTo
{
    public class LdMessageInspector : IClientMessageInspector
    {
        Model.modUser mCurrUser = null;
        public Model.modUser CurrUserObj
        {
            get
            {
                // Reading the property throws while no user is set, but the setter accepts null,
                // so the constructor succeeds even when given null.
                if ((object)mCurrUser == null)
                {
                    throw new System.Exception("Cannnot make a Server Request.Please pass valid UserTokens");
                }
                return mCurrUser;
            }
            set
            {
                mCurrUser = value;
            }
        }
        public LdMessageInspector(modUser vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }

        #region IClientMessageInspector Members
        public void AfterReceiveReply(ref Message reply, object correlationState)
        {
        }

        public object BeforeSendRequest(ref Message request, IClientChannel channel)
        {
            // The field is read directly, not the CurrUserObj property, so a null user is not
            // rejected here.
            MessageHeader header = MessageHeader.CreateHeader("Identity", "LDAddonModules", Serialization.Client.Serialize(mCurrUser));
            request.Headers.Add(header);

            // No correlation state is needed, so AfterReceiveReply receives null.
            return null;
        }
        #endregion


    }
}
