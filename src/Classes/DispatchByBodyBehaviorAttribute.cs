using System.Collections.Generic;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.Xml;
using System;
using System.ServiceModel;
using System.IO;

namespace selveLin.Classes
{
    /// <summary>
    /// This class implements the IDispatchOperationSelector interface to distinguish operations by checking the first child element of body
    /// </summary>
    class DispatchByBodyElementOperationSelector : IDispatchOperationSelector
    {
        // The Dictionary containing the mapping from our contracts' operation's qualified body names to their string names
        private Dictionary<XmlQualifiedName, string> dispatchDictionary;

        /// <summary>
        /// The map is built once per contract in ApplyDispatchBehavior and only read here, keyed by
        /// body wrapper name and namespace.
        /// </summary>
        public DispatchByBodyElementOperationSelector(Dictionary<XmlQualifiedName, string> dispatchDictionary)
        {
            this.dispatchDictionary = dispatchDictionary;
        }

        public string SelectOperation(ref System.ServiceModel.Channels.Message message)
        {



            // The body is read from a copy rebuilt from the message text. The original message,
            // passed back by ref unchanged, is not consumed and can still be deserialized by the
            // chosen operation.
            string messageText = message.ToString();


            MemoryStream stream1 = new MemoryStream();

            StreamWriter writer = new StreamWriter(stream1);
            writer.Write(messageText);
            writer.Flush();
            stream1.Position = 0;
            XmlReader reader = XmlReader.Create(stream1);
            // Int32.MaxValue is the header size limit for the copy, so large headers do not fail
            // selection.
            System.ServiceModel.Channels.Message bufferedMessage = Message.CreateMessage(reader, Int32.MaxValue, message.Version);


            XmlDictionaryReader bodyReader = bufferedMessage.GetReaderAtBodyContents();
            // Only the first element inside the body decides. Its local name and namespace must
            // both match.
            XmlQualifiedName bodyQualifiedName = new XmlQualifiedName(bodyReader.LocalName, bodyReader.NamespaceURI);
            //Look in our dictionary for the operation and return it (if found)
            if (dispatchDictionary.ContainsKey(bodyQualifiedName))
            {
                return dispatchDictionary[bodyQualifiedName];
            }
            else
            {
                return null; //Could not find an endpoint that matches this message. The message will not be dispatched.
            }
        }
    }

    /// <summary>
    /// This class implements the IContractBehavior interface to replace the default dispatcher operation selector with a DispatchByBodyElementOperationSelector
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface)]
    public class DispatchByBodyBehaviorAttribute : Attribute, System.ServiceModel.Description.IContractBehavior
    {
        /// <summary>
        /// Only the service side changes. The binding, client and validation hooks are left empty.
        /// </summary>
        public void AddBindingParameters(System.ServiceModel.Description.ContractDescription contractDescription, System.ServiceModel.Description.ServiceEndpoint endpoint, System.ServiceModel.Channels.BindingParameterCollection bindingParameters)
        {
        }


        public void ApplyClientBehavior(System.ServiceModel.Description.ContractDescription contractDescription, System.ServiceModel.Description.ServiceEndpoint endpoint, System.ServiceModel.Dispatcher.ClientRuntime clientRuntime)
        {
        }


        public void ApplyDispatchBehavior(System.ServiceModel.Description.ContractDescription contractDescription, System.ServiceModel.Description.ServiceEndpoint endpoint, System.ServiceModel.Dispatcher.DispatchRuntime dispatchRuntime)
        {
            //Create the operation selector and set it in the DispatchRuntime
            Dictionary<XmlQualifiedName, string> dispatchDictionary = new Dictionary<XmlQualifiedName, string>();
            foreach (OperationDescription opDesc in contractDescription.Operations)
            {
                // The key comes from the request message (Messages[0]). Two operations with the
                // same wrapper name and namespace make Add throw when the behavior is applied.
                XmlQualifiedName xqn = new XmlQualifiedName(opDesc.Messages[0].Body.WrapperName, opDesc.Messages[0].Body.WrapperNamespace);
                dispatchDictionary.Add(xqn, opDesc.Name);
            }
            dispatchRuntime.OperationSelector = new DispatchByBodyElementOperationSelector(dispatchDictionary);
        }


        public void Validate(System.ServiceModel.Description.ContractDescription contractDescription, System.ServiceModel.Description.ServiceEndpoint endpoint)
        {
        }
    }
}
