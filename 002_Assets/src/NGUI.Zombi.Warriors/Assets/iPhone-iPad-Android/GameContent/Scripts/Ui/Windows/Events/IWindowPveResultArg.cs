/// <summary>
/// PvE result window argument: both player widgets, win or draw, winner and loser names, award, the
/// Aim, Hp, Wpn and Stars figures, plus Home and NextOrReplay with a level.
/// </summary>
public interface IWindowPveResultArg : IParameter
{
    PlayerWidgetArg PlayerLeftArg { get; }
    PlayerWidgetArg PlayerRightArg { get; }
    bool IsWin { get; }
    bool IsDraw { get; }
    string WinnersName { get; }
    string LoserName { get; }
    float Award { get; }
    int Aim { get; }
    int Hp { get; }
    int Wpn { get; }
    int Stars { get; }

    void Home();
    void NextOrReplay(int level);
}
