/// <summary>
/// Single-player window contract: access to the main screen, and Close.
/// </summary>
public interface IWindowSinglePlayerArg : IParameter
{
    MainScreen GetMainScreen();
    void Close();
}
