#pragma warning disable 1591

// The duplex service contract and its callback contract that ChatServiceClient implements,
// written in the generated style from the operations and callbacks that the proxy calls.
namespace ChatDemo.ChatServiceProxy {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ChatServiceProxy.IChatService", CallbackContract=typeof(ChatDemo.ChatServiceProxy.IChatServiceCallback))]
    public interface IChatService {
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IChatService/Join", ReplyAction="http://tempuri.org/IChatService/JoinResponse")]
        System.IAsyncResult BeginJoin(ChatModel.Person name, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<ChatModel.Person> EndJoin(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IChatService/Say", ReplyAction="http://tempuri.org/IChatService/SayResponse")]
        System.IAsyncResult BeginSay(string message, System.AsyncCallback callback, object asyncState);
        
        void EndSay(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IChatService/Whisper", ReplyAction="http://tempuri.org/IChatService/WhisperResponse")]
        System.IAsyncResult BeginWhisper(string to, string From, string msg, System.AsyncCallback callback, object asyncState);
        
        void EndWhisper(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IChatService/ImageChanged", ReplyAction="http://tempuri.org/IChatService/ImageChangedResponse")]
        System.IAsyncResult BeginImageChanged(byte[] ImageBytes, System.AsyncCallback callback, object asyncState);
        
        void EndImageChanged(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IChatService/Leave", ReplyAction="http://tempuri.org/IChatService/LeaveResponse")]
        System.IAsyncResult BeginLeave(System.AsyncCallback callback, object asyncState);
        
        void EndLeave(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IChatService/DisposeClient", ReplyAction="http://tempuri.org/IChatService/DisposeClientResponse")]
        System.IAsyncResult BeginDisposeClient(string paramName, System.AsyncCallback callback, object asyncState);
        
        void EndDisposeClient(System.IAsyncResult result);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface IChatServiceCallback {
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IChatService/Receive")]
        void Receive(ChatModel.Person sender, string message);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IChatService/ReceiveWhisper")]
        void ReceiveWhisper(string Receiver, string sender, string message);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IChatService/UserEnter")]
        void UserEnter(ChatModel.Person person);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IChatService/UserLeave")]
        void UserLeave(ChatModel.Person person);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IChatService/ReceiveImage")]
        void ReceiveImage(byte[] ImageBytes, ChatModel.Person person);
    }
}
#pragma warning restore 1591
