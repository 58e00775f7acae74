/*
 * Reader that stores the games array from a game list result on ConfigurationsData, wrapping the
 * next reader in the chain.
 */
using com.VelteRel.Configuration.Web.GetGameList;
using com.VelteRel.Configuration.Data;

namespace com.VelteRel.Configuration.DataSourceReaders
{
	public class GameListConfigurationDsr : DataSourceReaderWrapper
	{
		public GameListConfigurationDsr(IDataSourceReader sourceReader)
			: base(sourceReader, typeof(GetGameListResult))
		{
		}

		protected override void ReadCore<T>(IData data, T source, DataSourceReaderCallback callback = null)
		{
			var configurations = data as ConfigurationsData;

			var gameList = source as GetGameListResult;

			if (configurations != null && gameList != null)
			{
				// The array is assigned as is, so the data and the result share one array.
				configurations.GameList = gameList.GameList;
			}
		}
	}
}
