/// <summary>
/// Аргумент окна друзей.
/// </summary>
public class WindowFriendsArg : IParameter
{
    private readonly MainScreen _mainScreen;

    public WindowFriendsArg(MainScreen mainScreen)
    {
        _mainScreen = mainScreen;
        // Building the argument hides the main menu at once; Close shows it again, and
        // WindowFriends.Hide calls Close.
        _mainScreen.ShowMenu(false);
    }

    public MainScreen MainScreen
    {
        get { return _mainScreen; }
    }

    public void Close()
    {
        _mainScreen.ShowMenu(true);
    }
}
