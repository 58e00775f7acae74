/// <summary>
/// Delete-friend confirmation contract: Delete or Cancel.
/// </summary>
public interface IWindowDeleteFriendArg : IParameter
{
    void Delete();
    void Cancel();
}
