/*
 * Keeps pending events in a fixed-size ring buffer. One slot always stays empty to tell a full
 * queue from an empty one, so the queue holds maxPending − 1 events, and maxPending must be at
 * least 2 to hold any event.
 */
namespace com.VelteRel
{
	public class EventQueue
	{
		private readonly int _maxPending;
		private int _tail;
		private int _head;
		
		private IEvent[] _pending;

		public EventQueue(int maxPending)
		{
			_maxPending = maxPending;
			_pending = new IEvent[_maxPending];
		}
		
		public int Count
		{
			get
			{
				// Adding maxPending keeps the difference non-negative once the tail wraps: head 3,
				// tail 1 and size 4 give (1 − 3 + 4) % 4 = 2.
				return (_tail - _head + _maxPending) % _maxPending;
			}
		}

		public bool Add(IEvent gameEvent)
		{
			if(gameEvent != null && (_tail + 1) % _maxPending != _head)
			{
				_pending[_tail] = gameEvent;
				_tail = (_tail + 1) % _maxPending;
				return true;
			}
			return false;
		}

		public IEvent GetNextEvent()
		{
			if(_head == _tail)
			{
				return null;
			}
			
			IEvent gameEvent = _pending[_head];
			_head = (_head + 1) % _maxPending;
			
			return gameEvent;
		}

		public bool Has()
		{
			return _head != _tail;
		}
	}
}
