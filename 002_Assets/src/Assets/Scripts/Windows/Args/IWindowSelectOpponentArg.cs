/// <summary>
/// Opponent choice contract: play friends, play random, or close.
/// </summary>
public interface IWindowSelectOpponentArg : IParameter
{
    void StartFriends();
    void StartRandom();
    void Close();
}
