/*
 * Collection of friends keyed by Id that tracks how many are in the waiting state: Add subscribes
 * to each friend's state changes while Remove and RemoveAll unsubscribe, so CountRequest follows
 * later state changes. Only Add and state changes raise events; removals are silent.
 */
using System;
using System.Collections.Generic;

namespace com.VelteRel.Friends.Data
{
	public class FriendList : IData
	{
		List<Friend> _friends;

		Action<Friend> _onAddedFriend;

        Action<Friend> _onChangedFriendState;

		public event Action<Friend> OnAddedFriend {
			add { _onAddedFriend += value; }
			remove { _onAddedFriend -= value; }
		}

		public event Action<Friend> OnChangedFriendState {
			add { _onChangedFriendState += value; }
			remove { _onChangedFriendState -= value; }
		}

		public FriendList ()
		{
			_friends = new List<Friend>();
		}
		
		/// <summary>
		/// Number of friends currently waiting, kept by Add, Remove, RemoveAll and
		/// OnChangedStateHandler.
		/// </summary>
		public int CountRequest { get; private set; }
		
		internal int Count { get { return _friends.Count; } }
		
		internal Friend this[int index]
		{
			get { return _friends[index]; }
		}

		public void Add(Friend friend)
		{
			// Null friends and duplicate ids are ignored, so a friend is subscribed at most once.
			if(friend != null && !Has(friend.Id))
			{
				_friends.Add(friend);
				friend.OnChangedState += OnChangedStateHandler;
				if (friend.State == FriendState.waiting)
					this.CountRequest++;

				if (_onAddedFriend != null)
					_onAddedFriend (friend);
            }            
		}

		/// <summary>
		/// Receives the previous state: a change into waiting adds one and a change out of it
		/// subtracts one; for example, waiting to approved turns a count of 2 into 1.
		/// </summary>
		private void OnChangedStateHandler(Friend friend, FriendState state)
		{
			if (friend.State == FriendState.waiting)
				this.CountRequest++;
			else if (state == FriendState.waiting)
				this.CountRequest--;

			if (_onChangedFriendState != null)
			    _onChangedFriendState(friend);
		}
		
		public Friend Remove (string id)
		{
			if(Has(id))
			{
				var friend = GetFriend(id);
                _friends.Remove(friend);
			    friend.OnChangedState -= OnChangedStateHandler;
				// Keeps CountRequest matched to what Add counted for this friend.
				if (friend.State == FriendState.waiting)
					this.CountRequest--;				
				return friend;
			}
			return null;
		}

        public bool Has(string id)
        {
            // Linear search; the first match wins.
            return _friends.Find(c => c.Id == id) != null;
        }

	    public bool HasByNickname(string nickname)
		{
	        return _friends.Find(c => c.Nickname == nickname) != null;
		}

		public string GetIdByNickname(string nickname)
		{
			var friend = _friends.Find(c => c.Nickname == nickname);

			return friend == null ? null : friend.Id;
		}

        public Friend[] GetFriends(FriendState state)
        {
            return _friends.FindAll(c => c.State == state).ToArray();
        }
        
        public Friend GetFriend(string id)
        {
                return _friends.Find(c => c.Id == id);
        }

		public void RemoveAll()
		{
			// Unsubscribes before dropping the list so removed friends no longer change the count.
			foreach (var friend in _friends) 
			{
				friend.OnChangedState -= OnChangedStateHandler;
			}
            this.CountRequest = 0;
			_friends = new List<Friend> ();
		}

		public void ChangeAvailabilityStatus(string friendId, FriendAvailabilityStatus availabilityStatus)
        {
            var friend = GetFriend(friendId);
            if (friend != null)
            {
                friend.AvailabilityStatus = availabilityStatus;
            }
        }
    }
}
