/*
 * Carries the chosen mode and story chapter to the maps window. Creating it sets the controller
 * mode and the story chapter globally and hides the main menu; Close shows the menu again.
 */
using com.VelteRel;

public class WindowMapsArg : IWindowMapsArg
{
    private readonly MainScreen _mainScreen;
    private readonly GameMode _gameMode;
    private readonly int _pveChapter;
    public WindowMapsArg(MainScreen mainScreen, GameMode mode, int chapter = 0)
    {
        ZBGameController.Mode = mode;
        // WindowMaps reads this chapter to offset story scene numbers, so it must be set before
        // the window builds its widgets.
        LevelsManagerSingle.ChapterStory = chapter;
        _gameMode = mode;
        _pveChapter = chapter;
        _mainScreen = mainScreen;
        _mainScreen.ShowMenu(false);
    }

    public void Close()
    {
        _mainScreen.ShowMenu(true);
    }


    public GameMode GetGameMode()
    {
        return _gameMode;
    }

    public int GetChapter()
    {
        return _pveChapter;
    }
}
