namespace com.VelteRel.Matching
{
	public enum MatchingStatus
	{
		// данных по матчингу нет
		none,
		// мы находим и создаем матч
		matching,
		// мы кого то уже нашли
		starting,
		// мы начали матч
		started
		
	}
}
