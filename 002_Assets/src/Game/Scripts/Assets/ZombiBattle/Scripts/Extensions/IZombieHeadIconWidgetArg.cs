/// <summary>
/// Zombie head icon argument: sprite name, plus calls to activate or deactivate.
/// </summary>
public interface IZombieHeadIconWidgetArg : IParameter
{
    string IconSpiteName { get; }

    void Active();
    void Deactive();
}
