/*
 * Holds payload classes whose public fields become JSON properties when toJson serializes the
 * instance, so each subclass's short field names are the JSON keys.
 */
namespace melvelia.UnityLogClient
{
    using Newtonsoft.Json;

    public class JsonObject
    {
        public string toJson()
        {
            // Serializing this uses the runtime type, so a LogObject yields the keys pid, uid,
            // sid, ti, tp, c and v.
            return JsonConvert.SerializeObject(this);
        }
    }

    public class LogObject : JsonObject
    {
        public string pid;
        public string uid;
        public string sid;
        public string ti;
        public string tp;
        public string c;
        /// <summary>
        /// The constructor always overwrites this initializer, so v holds whatever value was
        /// passed, null included.
        /// </summary>
        public string v = string.Empty;

        public LogObject(string projectID, string userID, string sessionID, string clTime, string Type, string cmd, string value)
        {
            this.pid = projectID;
            this.uid = userID;
            this.sid = sessionID;
            this.ti = clTime;
            this.tp = Type;
            this.c = cmd;
            this.v = value;
        }
    }

    public class InitObject : JsonObject
    {
        public string os;
        public string dm;
        public string c = string.Empty;

        /// <summary>
        /// Omitting CustomInfo leaves c as an empty string.
        /// </summary>
        public InitObject(string Operationsystem, string DeviceModel, string CustomInfo = "")
        {
            this.os = Operationsystem;
            this.dm = DeviceModel;
            this.c = CustomInfo;
        }
    }

    public class OfferwallObject : JsonObject
    {
        public string pl;
        public string rv = string.Empty;

        public OfferwallObject(string PlatformOffer, string RewardValue)
        {
            this.pl = PlatformOffer;
            this.rv = RewardValue;
        }
    }
}
