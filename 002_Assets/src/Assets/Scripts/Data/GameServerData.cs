/*
 * Keeps per-match server state: which player IDs have connected with which character type, how
 * many of them have declared ready, and which teleport each zombie ID last used. The most recently
 * constructed instance is exposed statically through Instance(). GetZombieData reads the Zombi
 * objects held in the shared Players data and serializes each one's damage count, ID and any saved
 * teleport ID into one JSON object.
 */
using System.Collections;
using System.Collections.Generic;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.Games.ZombiBattle;
using com.VelteRel.Games.ZombiBattle.Model;
using JsonFx.Json;

namespace Assets.VelteRel.ZombiBattle.Scripts.Server.Data
{
    public class GameServerData : GameDataWrapper
    {
        private static GameServerData _instance;
        private List<string> _objectsList = new List<string>();
        private readonly Dictionary<string, CharacterType> _connectedId;
        private int _readyToStart;
        private readonly List<string> _readyIds = new List<string>();
		
		/// <summary>
		/// Maps a zombie ID to its last teleport ID; SaveTeleportData fills it and GetZombieData
		/// reads it.
		/// </summary>
		Hashtable data = new Hashtable ();

        public List<string> ObjectList
        {
            get { return _objectsList; }
            set { _objectsList = value; }
        }

        public GameServerData(IGameData gameData) : base(gameData)
        {
            _instance = this;

            // Capacity 2 is only an initial size, so more than two players can still be added.
            _connectedId = new Dictionary<string, CharacterType>(2);
            _readyToStart = 0;
        }
        
        public static GameServerData Instance()
        {
            return _instance;
        }

        public int CountOfConnected
        {
            get { return _connectedId.Count; }
        }

        public int NumberOfReadyToStart
        {
            get { return _readyToStart; }
        }

        public void Connected(string playerId, CharacterType characterType)
        {
            if (!_connectedId.ContainsKey(playerId))
            {
                _connectedId.Add(playerId, characterType);
            }
        }

        public void ReadyToStart(string playerId)
        {
            // A call counts only for a player who is connected and not yet ready; with two
            // connected and both ready, further calls leave the count at 2.
            if (_connectedId.ContainsKey(playerId) && !_readyIds.Contains(playerId) && _readyToStart < CountOfConnected)
            {
                _readyIds.Add(playerId);
                _readyToStart++;
            }
        }

        public Dictionary<string, CharacterType> Players
        {
            get { return _connectedId; }
        }

		public string GetZombieData()
		{
			Zombi[] zombis = ((Players) GetData<Players>()).ToArray<Zombi>();

			Hashtable zombieData = new Hashtable();

			for(int i = 0; i < zombis.Length; i++)
			{

				if(zombis[i]!=null)
				{
					Hashtable zombiData = new Hashtable ();
					zombiData.Add ("CountDamage", zombis[i].CountDamage);
					zombiData.Add ("ID", zombis[i].ID);
					if(data.ContainsKey(zombis[i].ID))
					{
						zombiData.Add ("TeleportID", data[zombis[i].ID]);
					}

					// Keys are zombie IDs, so a repeated ID makes Hashtable.Add throw.
					zombieData.Add (zombis[i].ID, zombiData);
				}
			}

			string zombieDataString = JsonWriter.Serialize (zombieData);

			return zombieDataString;
		}
		public void SaveTeleportData(string zombiID, string teleportID)
		{
			if(data.ContainsKey(zombiID))
			{
				data [zombiID] = teleportID;
			}
			else
			{
				data.Add (zombiID, teleportID);
			}
		}
    }
}
