/// <summary>
/// Friend request count widget argument: the number shown and an active flag.
/// </summary>
public interface IFriendRequestCountWidgetArg : IParameter
{
    int Count { get; }
    bool IsActive { get; }
}
