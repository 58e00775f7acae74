/// <summary>
/// Аргумент окна друзей.
/// </summary>
public class WindowFriendsArg : IParameter
{
    public WindowFriendsArg(MainScreen mainScreen)
    {
    }
}
