/*
 * Maps window contract: the current game mode, and Close.
 */
using com.VelteRel;

public interface IWindowMapsArg : IParameter
{
    GameMode GetGameMode();
    void Close();
}
