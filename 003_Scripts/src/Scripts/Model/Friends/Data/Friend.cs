/*
 * Friend model with fixed id and nickname; State changes raise OnChangedState with the previous
 * state, which FriendList uses to keep its request count.
 */
using System;

namespace com.VelteRel.Friends.Data
{
	public class Friend : IData
	{
		public readonly string Id;
		public readonly string Nickname;

		Action<Friend, FriendState> _onChangedState;

		public event Action<Friend, FriendState> OnChangedState {
			add { _onChangedState += value; }
			remove { _onChangedState -= value; }
		}

		public Friend (string id, string nickname)
		{
			Id = id;
			Nickname = nickname;
			// New friends start as Online; State keeps its default until set.
			_availabilityStatus = FriendAvailabilityStatus.Online;
		}

		FriendState _state;

		public FriendState State {
			get { return _state; }
			internal set { 
				// Setting the same state again raises nothing.
				if (_state != value) {
					FriendState prefState = _state;
					_state = value;
					if (_onChangedState != null)
						_onChangedState (this, prefState);
				}
			}
		}

		FriendAvailabilityStatus _availabilityStatus;

		public FriendAvailabilityStatus AvailabilityStatus
		{
			get { return _availabilityStatus; }
			internal set
			{
				if (_availabilityStatus != value)
				{
					_availabilityStatus = value;
				}
			}
		}
	}
}
