/*
 * Counter that moves a float from an initial toward a final value by the amount passed to each
 * Update, raising OnChanged when the integer part changes and OnCompleted once the final value is
 * passed.
 */
using System;
namespace com.VelteRel.Extrapolator
{
	public class Extrapolator
	{
		private Action _onCompleted;
		private Action _onChanged;
		private float _initialValue;
		private float _finallValue;
        private float _value;
		private bool _isStarted;
        private int _prefValue;

		public Extrapolator (float initialValue, float finallValue = 0)
		{
			_initialValue = initialValue;
			_finallValue = finallValue;
		}

		public event Action OnCompleted
		{
			add {_onCompleted += value;}
			remove {_onCompleted -= value;}
		}

		public event Action OnChanged
		{
			add {_onChanged += value;}
			remove {_onChanged -= value;}
		}

		public void Start()
		{
			Reset();
            _isStarted = true;
		}
		
		public void Stop()
		{
			Reset();
            _isStarted = false;
		}

		public void Reset()
		{
			_value = _initialValue;
            _prefValue = (int)_initialValue;
		}

		public void InitialValue(float value)
		{
			_initialValue = value;
		}

		public void FinallValue(float value)
		{
			_finallValue = value;
		}

		/// <summary>
		/// Update the specified dlValue.
		/// </summary>
		/// <param name="dlValue">Dl value.</param>
		public void Update(float dlValue)
		{
			if (_isStarted) 
			{
				// Adds dlValue when the initial value is above the final one and subtracts it
				// otherwise; for example, initial 10 and final 0 with Update(-3) gives 7, 4, 1,
				// then -2.
				_value += ((_initialValue > _finallValue) ? 1 : -1)*dlValue;
                
                // Passing the final value clamps to it and stops: in the example, -2 becomes 0 and
                // OnCompleted fires once; later Updates do nothing until Start.
                if ((_initialValue > _finallValue && _value < _finallValue || _initialValue < _finallValue && _value > _finallValue))
				{
					_isStarted = false;

                    _value = _finallValue;
					
					if(_onCompleted != null)
                       _onCompleted();
                }
				else if((int)_value != _prefValue)
			    {
                    if (_onChanged != null)
                    {
                        _prefValue = (int)_value;
                        _onChanged();
                    }
			    }
				
			}
		}

		public int Value 
		{
			get { return (int)_value; }
			internal set { _value = value; }
		}
    }
}
