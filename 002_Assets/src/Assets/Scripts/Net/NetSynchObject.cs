using UnityEngine;

namespace Assets.VelteRel.ZombiBattle.Scripts.Net
{
    // A scene object whose legacy NetworkView id the server hands out by Id (NetServerInitialization.SendIDs).
    public class NetSynchObject : MonoBehaviour
    {
        /// <summary>
        /// Starts as an empty string rather than null.
        /// </summary>
        public string Id = string.Empty;
    }
}
