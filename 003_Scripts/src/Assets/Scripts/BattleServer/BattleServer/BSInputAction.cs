namespace com.VelteRel.BattleServer.Input
{
    /// <summary>
    /// Действие ввода игрока
    /// </summary>
    public class BSInputAction
    {
        /// <summary>
        /// Id игрока
        /// </summary>
        public string PlayerId;

        /// <summary>
        /// Конструктор
        /// </summary>
        public BSInputAction()
        {
        }

        public BSInputAction(string playerId)
        {
            PlayerId = playerId;
        }
    }
}
