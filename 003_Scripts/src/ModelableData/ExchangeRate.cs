/*
 * Holds an exchange rate, read from the JSON field rate or built from a float.
 */
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Configuration.Data
{
	public class ExchangeRate : IData
	{
		[JsonName(Name = "rate")]
		public float Value;

		public ExchangeRate()
		{	
		}

		public ExchangeRate(float rateValue)
		{
			Value = rateValue;
		}
	}
}
