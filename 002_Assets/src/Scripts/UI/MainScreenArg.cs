/// <summary>
/// Exposes the current account's nickname, Real and Coins values, read live on every access.
/// </summary>
public class MainScreenArg : IMainScreenArg
{
    public string Nickname { get { return Game.Account.Data.Nickname; } }
    public int Real { get { return Game.Account.Data.Real; } }
    public int Coins { get { return Game.Account.Data.Coins; } }
}
