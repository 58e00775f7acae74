// Stand-in for Unity 4's legacy networking (Network, NetworkView, NetworkViewID, RPCMode,
// NetworkStateSynchronization) and for AndroidJavaClass: inert; the battle talks through the project's own cores.
namespace UnityEngine
{
    public enum RPCMode
    {
        Server,
        Others,
        OthersBuffered
    }

    public enum NetworkStateSynchronization
    {
        Off
    }

    public struct NetworkViewID
    {
        private readonly int _id;

        internal NetworkViewID(int id)
        {
            _id = id;
        }

        public override string ToString() => "ViewID 0 " + _id;
    }

    public sealed class Network
    {
        private static int _lastViewID;

        public static NetworkViewID AllocateViewID() => new NetworkViewID(++_lastViewID);
        public static void Destroy(GameObject gameObject) => Object.Destroy(gameObject);

        public static void Disconnect()
        {
        }
    }

    public sealed class NetworkView : Behaviour
    {
        public Component observed { get; set; }
        public NetworkStateSynchronization stateSynchronization { get; set; }
        public NetworkViewID viewID { get; set; }

        /// <summary>
        /// Only a log line is written here and nothing is sent, whereas Unity's legacy RPC invokes
        /// the named method on the chosen receivers.
        /// </summary>
        public void RPC(string name, RPCMode mode, params object[] args) => Debug.Log("RPC " + name + " to " + mode + ": legacy networking is inert");
    }

    public class AndroidJavaClass
    {
        private readonly string _className;

        public AndroidJavaClass(string className)
        {
            _className = className;
        }

        public void CallStatic(string methodName, params object[] args) => Debug.Log(_className + "." + methodName + ": no Android runtime");
    }
}
