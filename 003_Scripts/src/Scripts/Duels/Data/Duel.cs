/*
 * Holds one duel's server-supplied fields plus two mutable values, State and AvailabilityStatus,
 * whose setters are internal so that only code in the same assembly, such as the readers and
 * DuelList, changes them. Only State changes raise OnChangedState.
 */
using System;

namespace com.VelteRel.Duels.Data
{
	public class Duel : IData
	{ 
		public readonly string Id;
		public readonly string Nickname;
		public readonly string BetId;
		public readonly string ScheduleAt;
		public readonly string ValidTill;
		
		private Action<Duel, DuelState> _onChangedState;
		
		public event Action<Duel, DuelState> OnChangedState
		{
			add
			{
				_onChangedState += value;
			}
			remove
			{
				_onChangedState -= value;
			}
		}
		
		private DuelState _state;
        public DuelState State
        {
        	get
        	{
				return _state;
			}
			
			// Assigning the current value again does nothing. A real change stores the new value
			// first and then calls the handlers with the previous state, so handlers read the new
			// state from duel.State.
			internal set
			{
				if(_state != value)
				{
					DuelState fromState = _state;
					_state = value;

					if(_onChangedState != null)
					{
						_onChangedState.Invoke(this, fromState);
					}
				}
			}
        }
		
		private DuelAvailabilityStatus _availabilityStatus;
		public DuelAvailabilityStatus AvailabilityStatus
		{
			get
			{
				return _availabilityStatus;
			}

			internal set
			{
				if(_availabilityStatus != value)
				{
					_availabilityStatus = value;
				}
			}
		}

		public Duel(string id, string nickname, string betId, string scheduleAt, string validTill)
		{
			Id = id;
			Nickname = nickname;
			BetId = betId;
			ScheduleAt = scheduleAt;
			ValidTill = validTill;

			_availabilityStatus = DuelAvailabilityStatus.Online;
		}
	}
}
