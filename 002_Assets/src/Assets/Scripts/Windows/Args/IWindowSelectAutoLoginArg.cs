/// <summary>
/// Login choice contract: start as a new player, or FBAuthorize.
/// </summary>
public interface IWindowSelectAutoLoginArg : IParameter
{
    void NewPlayer();
    void FBAuthorize();
}
