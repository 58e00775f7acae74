/// <summary>
/// Social choice contract with two actions, VK and FB.
/// </summary>
public interface IWindowChooseSocialArg : IParameter
{
    void VK();
    void FB();
}
