/*
 * Exposes arena operations by forwarding each call to ArenaDao and reporting results through
 * events. Creation and list results go to OnCreate and OnUpdateList, and any request failure
 * reported by the DAO raises Error. GetArenaData returns the DAO's ArenaData. aBet describes a bet
 * as read from JSON, with id, value and a currency that defaults to an empty string.
 */
using System;
using com.VelteRel.Debug;
using com.VelteRel.Error;
using com.VelteRel.Web;
using JetBrains.Annotations;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Arena
{
    public class Arena : ModelBase
    {
        public Arena(IWebController webController)
                : base(new ArenaDao(webController))
        {
            // The failure callback receives an error code, but Error carries no arguments, so
            // subscribers learn only that some request failed.
            Dao.CallbackFaild = code =>
            {
                if (_Error != null)
                    _Error();
            };
        }


        public event Action<bool> OnCreate
        {
            add { _OnCreate += value; }
            remove { _OnCreate -= value; }
        }

        public event Action<bool> OnUpdateList
        {
            add { _OnUpdateList += value; 
                DebugManager.Log("OnUpdateList");}
            remove { _OnUpdateList -= value; }
        }

        public event Action Error
        {
            add { _Error += value; }
            remove { _Error -= value; }
        }


        #region Filters

        protected ArenaDao Dao
        {
            get { return (ArenaDao) base.Dao; }
        }

        #endregion

        #region ArenaDate

 
        public void GetParameters()
        {
            Dao.GetParameters();

        }

        public void CreateNew(int w, int b, int hp)
        {
            // The current delegate is passed by value, so handlers subscribed after this call do
            // not receive its result; GetList behaves the same way.
            Dao.CreateNew(w,b,hp,_OnCreate);
        }

        public void GetList(string currency)
        {
            Dao.GetList(currency ,_OnUpdateList);
        }

        public void Select(int id)
        {
            // No callback is passed, so selecting is reported only through Error, on failure.
            Dao.Select(id,null);
        }

        public void ReadyToBattle(int aId, int wId, bool r)
        {
            Dao.Ready(aId, r, wId);
        }

        public void Close(int id)
        {
            Dao.Close(id);

        }

        public void Exit(int id)
        {
            Dao.Exit(id);

        }

        public ArenaData GetArenaData()
        {
            return Dao.Data;
        }
        #endregion

        #region Events

        private Action<bool> _OnCreate;

        private Action<bool> _OnUpdateList;

        private Action _Error;

        #endregion
    }

    #region aBet
	
    internal class aBet : IDataSource
    {
        [JsonName(Name = "id")]
        public int id;

        [JsonName(Name = "value")]
        public int value;

        [JsonName(Name = "currency")]
        public string currency = string.Empty;
    }

    #endregion
}
