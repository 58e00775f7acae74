/*
 * Registers the zombies carried by a player-creation event in the shared Players data and stores a
 * JSON snapshot of them in the session. Each non-null zombie is copied into a hashtable of its
 * direction, type, items, name, preparing flag, nested aim data, id, damage count and health, then
 * added to Players. After the loop the player id and the serialized list are saved.
 */
using System.Collections;
using com.VelteRel.Games.ZombiBattle.Controller.Events;
using com.VelteRel.BattleServer.Model.Events;
using com.VelteRel.Games.ZombiBattle.Model;
using com.VelteRel.BattleServer.Model.Data;

namespace com.VelteRel.BattleServer.Model.Handlers
{
    public class CreateZombiHandler : GameEventHandlerCore
    {
        public override void Handle(IGameEvent gameEvent, IGameData gameData)
        {
            var eventCasted = gameEvent as CreatPlayersEvent;
            var dataCasted = gameData.GetData<Players>() as Players;
            if (eventCasted != null && dataCasted != null)
            {
                var zombis = eventCasted.Zombis;
                ArrayList dataZombis = new ArrayList();
                for (int i = 0; i < zombis.Length; i++)
                {
                    // Null slots are skipped, so they appear neither in Players nor in the saved
                    // JSON.
                    if (zombis[i] != null)
                    {
                        Hashtable datazombie = new Hashtable();
                        Hashtable aimData = new Hashtable();
                        aimData.Add("Angle", zombis[i].AimData.Angle);
                        aimData.Add("Force", zombis[i].AimData.Force);
                        datazombie.Add("Direction", zombis[i].Direction);
                        datazombie.Add("CharacterType", zombis[i].CharacterType);
                        datazombie.Add("ActiveItems", zombis[i].ActiveItems);
                        datazombie.Add("Name", zombis[i].Name);
                        datazombie.Add("IsPreparing", zombis[i].IsPreparing);
                        datazombie.Add("AimData", aimData);
                        datazombie.Add("ID", zombis[i].ID);
                        datazombie.Add("CountDamage", zombis[i].CountDamage);
                        // HP is stored under the key Health, so readers of the saved data must use
                        // that name.
                        datazombie.Add("Health", zombis[i].HP);
                        dataZombis.Add(datazombie);
                        dataCasted.AddPlayer(zombis[i]);

                    }
                }
                // This runs even when every slot was null, in which case an empty JSON array is
                // saved.
                SessionData.GetInstance.SavePlayerID();
                var jSon = JsonFx.Json.JsonWriter.Serialize(dataZombis);
                SessionData.GetInstance.SavePlayerData(jSon);
            }
        }
    }
}
