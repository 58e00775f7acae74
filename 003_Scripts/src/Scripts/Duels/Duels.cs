/*
 * Exposes the duel feature as events over a DuelsDAO. Each public method sends one DAO query whose
 * completion callback raises the matching event. The constructor forwards DuelList's OnAddedDuel
 * as OnSendDuel and passes its OnChangedDuelState on unchanged. Callbacks cast their IData to Duel
 * with 'as', so subscribers receive null whenever the callback is given anything other than a
 * Duel.
 */
using System;

using com.VelteRel.Duels.Data;
using com.VelteRel.Web;

namespace com.VelteRel.Duels
{
	public class Duels : ModelBase
	{
		private Action _onGotDuelList;
		private Action _onGotAcceptedDuelList;
		private Action<com.VelteRel.Duels.Data.Duel> _onReadyForDuel;
		private Action<com.VelteRel.Duels.Data.Duel> _onSendDuel;
		private Action<com.VelteRel.Duels.Data.Duel> _onCanceledDuel;
		private Action<com.VelteRel.Duels.Data.Duel> _onChangedDuelState;
		private Action _onApproveDuel;
		
		public event Action OnGotDuelList
		{
			add
			{
				_onGotDuelList += value;
			}
			remove
			{
				_onGotDuelList -= value;
			}
		}
		
		public event Action OnGotAcceptedDuelList
		{
			add
			{
				_onGotAcceptedDuelList += value;
			}
			remove
			{
				_onGotAcceptedDuelList -= value;
			}
		}
		
		public event Action<com.VelteRel.Duels.Data.Duel> OnReadyForDuel
		{
			add
			{
				_onReadyForDuel += value;
			}
			remove
			{
				_onReadyForDuel -= value;
			}
		}

		public event Action<com.VelteRel.Duels.Data.Duel> OnSendDuel
		{
			add
			{
				_onSendDuel += value;
			}
			remove
			{
				_onSendDuel -= value;
			}
		}
		
		public event Action<com.VelteRel.Duels.Data.Duel> OnCanceledDuel
		{
			add
			{
				_onCanceledDuel += value;
			}
			remove
			{
				_onCanceledDuel -= value;
			}
		}
		
		public event Action<com.VelteRel.Duels.Data.Duel> OnChangedDuelState
		{
			add
			{
				_onChangedDuelState += value;
			}
			remove
			{
				_onChangedDuelState -= value;
			}
		}
		
		public event Action OnApproveDuel
		{
			add
			{
				_onApproveDuel += value;
			}
			remove
			{
				_onApproveDuel -= value;
			}
		}
		
		public Duels(IWebController webController) : base(new DuelsDAO(webController))
		{ 
			// Data is read here after the base constructor has stored the DAO, so the DAO must
			// have its DuelList ready once constructed. Because of this subscription, every duel
			// newly added to the main or accepted list also raises OnSendDuel, in addition to the
			// SendDuel callback.
			Data.OnAddedDuel += (com.VelteRel.Duels.Data.Duel duel) =>
			{
				if(_onSendDuel != null)
				{
					_onSendDuel.Invoke(duel);
				}
			};
			
			Data.OnChangedDuelState += (com.VelteRel.Duels.Data.Duel duel) =>
			{	
				if(_onChangedDuelState != null)
				{
					_onChangedDuelState.Invoke(duel);
				}
			};
		}
		
		/// <summary>
		/// Hides the base Dao behind the DuelsDAO type that the constructor passes in, so that each
		/// method can call the duel queries directly.
		/// </summary>
		protected new DuelsDAO Dao
		{
			get
			{
				return (DuelsDAO)base.Dao;
			}
		}
		
		public DuelList Data
		{
			get
			{
				return Dao.Data;
			}
		}
		
		public void SendDuel(int betId, string scheduledAt)
		{
			Dao.SendDuelQuery(betId, scheduledAt, (IData duel) =>
			{
				if(_onSendDuel != null)
				{
					_onSendDuel.Invoke(duel as com.VelteRel.Duels.Data.Duel);
				}
			});
		}
		
		public void ReadyForDuel(string duelId, bool ready)
		{
			Dao.SendReadyForDuelQuery(duelId, ready, (IData data) =>
			{
				if(_onReadyForDuel != null)
				{
					_onReadyForDuel.Invoke(data as com.VelteRel.Duels.Data.Duel);
				}
			});
		}
		
		public void GetDuelList()
		{
            Dao.SendGetDuelListQuery(() =>
            {
				if(_onGotDuelList != null)
				{
					_onGotDuelList.Invoke();
				}
			});
		}
		
		public void GetAcceptedDuelList()
		{
            Dao.SendGetAcceptedDuelListQuery(() =>
            {
				if(_onGotAcceptedDuelList != null)
				{
					_onGotAcceptedDuelList.Invoke();
				}
			});
		}
		
		public void ApproveDuel(string duelId)
		{
            Dao.SendApproveDuelQuery(duelId, () =>
            {
				if(_onApproveDuel != null)
				{
					_onApproveDuel.Invoke();
				}
			});
		}
		
		/// <summary>
		/// No callback is passed, so no event reports when this query completes.
		/// </summary>
		public void ReadDuelLoss(string duelId)
		{
            Dao.SendReadDuelLossQuery(duelId);
		}
		
		public void CancelDuel(string duelId)
		{
            Dao.SendCancelDuelQuery(duelId, (IData data) =>
            {
				if(_onCanceledDuel != null)
				{
					_onCanceledDuel.Invoke(data as com.VelteRel.Duels.Data.Duel);
				}
			});
		}
	}
}
