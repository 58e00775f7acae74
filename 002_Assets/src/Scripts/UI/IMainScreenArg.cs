/// <summary>
/// Main screen argument: the player's nickname and the Real and Coins amounts.
/// </summary>
public interface IMainScreenArg : IParameter
{
    string Nickname { get; }
    int Real { get; }
    int Coins { get; }
}
