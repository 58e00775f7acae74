/// <summary>
/// Окно друзей.
/// </summary>
public class WindowFriends : NGUIWindow
{
}
