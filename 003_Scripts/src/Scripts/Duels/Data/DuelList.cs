/*
 * Keeps two lists of duels, a main list filled from the server list and an accepted list, plus a
 * single 'has duel request' duel that starts as a Duel with all fields null. DuelList subscribes
 * to every duel either list takes in. CountRequest tracks how many held duels are in the waiting
 * state: it rises on an add or a change into waiting, and falls on a remove or a change out of
 * waiting. Ids are unique within each list, but nothing stops one id from appearing in both lists.
 */
using System;
using System.Collections.Generic;

namespace com.VelteRel.Duels.Data
{
	public class DuelList : IData
	{
		private List<Duel> _duels;
		private List<Duel> _acceptedDuels;
		private Duel _hasDuelRequest;
		private Action<Duel> _onAddedDuel;
		private Action<Duel> _onChangedDuelState;
		
		public DuelList()
		{
			_duels = new List<Duel>();
			_acceptedDuels = new List<Duel>();
			_hasDuelRequest = new Duel(null, null, null, null, null);
		}
		
		public event Action<Duel> OnAddedDuel
		{
			add
			{
				_onAddedDuel += value;
			}
			remove
			{
				_onAddedDuel -= value;
			}
		}
		
		public event Action<Duel> OnChangedDuelState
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
		
		/// <summary>
		/// Counts waiting duels across both lists. Example: add A in waiting (1), add B in pending
		/// (1), B changes to waiting (2), A changes to approved (1), remove B (0).
		/// </summary>
		public int CountRequest {get; private set;}
		internal int Count
		{
			get
			{
				return _duels.Count;
			}
		}
		
		internal Duel this[int index]
		{
			get
			{
				return _duels[index];
			}
		}
		
		/// <summary>
		/// Null duels and ids already in the main list are ignored without notice, so OnAddedDuel
		/// is raised once for each newly stored duel.
		/// </summary>
		public void Add(Duel duel)
		{
			if(duel != null && !Has(duel.Id))
			{
				_duels.Add(duel);
				duel.OnChangedState += OnChangedStateHandler;
				
				if(duel.State == DuelState.waiting)
				{
					CountRequest++;
				}
				
				if(_onAddedDuel != null)
				{
					_onAddedDuel.Invoke(duel);
				}
			}
		}
		
		public void AddAccepted(Duel duel)
		{
			if(duel != null && !HasAccepted(duel.Id))
			{
				_acceptedDuels.Add(duel);
				duel.OnChangedState += OnChangedStateHandler;
				
				if(duel.State == DuelState.waiting)
				{
					CountRequest++;
				}
				
				if(_onAddedDuel != null)
				{
					_onAddedDuel.Invoke(duel);
				}
			}
		}
		
		public void AddHasDuelRequest(Duel duel)
		{
			_hasDuelRequest = duel;
		}
		
		/// <summary>
		/// Runs for every state change of any subscribed duel. Duel raises the event only on a real
		/// change, so the new and old states are never both waiting, and at most one branch adjusts
		/// the count.
		/// </summary>
		private void OnChangedStateHandler(Duel duel, DuelState fromState)
		{
			if(duel.State == DuelState.waiting)
			{
				CountRequest++;
			}
			else if(fromState == DuelState.waiting)
			{
				CountRequest--;
			}

			if(_onChangedDuelState != null)
			{
				_onChangedDuelState.Invoke(duel);
			}
		}

		public Duel Remove(string id)
		{
			if(Has(id))
			{
				Duel duel = GetDuel(id);
				_duels.Remove(duel);
				duel.OnChangedState -= OnChangedStateHandler;

				if(duel.State == DuelState.waiting)
				{
					CountRequest--;
				}

				return duel;
			}
			else
			{
				return null;
			}
		}
		
		public Duel RemoveAccepted(string id)
		{
			if(HasAccepted(id))
			{
				Duel duel = GetAcceptedDuel(id);
				_acceptedDuels.Remove(duel);
				duel.OnChangedState -= OnChangedStateHandler;

				if(duel.State == DuelState.waiting)
				{
					CountRequest--;
				}

				return duel;
			}
			else
			{
				return null;
			}
		}
		
		public bool Has(string id)
		{
			return _duels.Find(delegate(Duel c)
			{
				return c.Id == id;
			}) != null? true : false;
		}
		
		public bool HasAccepted(string id)
		{
			return _acceptedDuels.Find(delegate(Duel c)
			{
				return c.Id == id;
			}) != null? true : false;
		}
		
        public Duel[] GetDuels(DuelState state)
        {	
        	return _duels.FindAll(delegate(Duel c)
			{
				return c.State == state;
			}).ToArray();
        }
		
		public Duel[] GetAcceptedDuels(DuelState state)
        {	
        	return _acceptedDuels.FindAll(delegate(Duel c)
			{
				return c.State == state;
			}).ToArray();
        }
		
		public Duel GetDuel(string id)
		{
			return _duels.Find(delegate(Duel c)
			{
				return c.Id == id;
			});
		}

		public Duel GetAcceptedDuel(string id)
		{
			return _acceptedDuels.Find(delegate(Duel c)
			{
				return c.Id == id;
			});
		}

		public Duel GetHasDuelRequest()
		{
			return _hasDuelRequest;
		}

		/// <summary>
		/// Sets CountRequest to zero without looking at the accepted list. The accepted duels keep
		/// their subscriptions.
		/// </summary>
		public void RemoveAll()
		{
			foreach(var duel in _duels)
			{
				duel.OnChangedState -= OnChangedStateHandler;
			}
			CountRequest = 0;
			_duels = new List<Duel>();
		}
		
		/// <summary>
		/// Unlike RemoveAll, this subtracts one for each waiting duel, so waiting duels in the main
		/// list stay counted.
		/// </summary>
		public void RemoveAllAccepted()
		{
			foreach(var duel in _acceptedDuels)
			{
				duel.OnChangedState -= OnChangedStateHandler;

				if(duel.State == DuelState.waiting)
				{
					CountRequest--;
				}
			}
			_acceptedDuels = new List<Duel>();
		}
		
		/// <summary>
		/// Only the main list is searched. An unknown id does nothing.
		/// </summary>
		public void ChangeAvailabilityStatus(string duelId, DuelAvailabilityStatus availabilityStatus)
		{
			Duel duel = GetDuel(duelId);
			if(duel != null)
			{
				duel.AvailabilityStatus = availabilityStatus;
			}
		}
	}
}
