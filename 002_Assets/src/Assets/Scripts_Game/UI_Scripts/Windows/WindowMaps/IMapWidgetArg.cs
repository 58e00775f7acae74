/// <summary>
/// Map button contract: id, index, whether active, and Load.
/// </summary>
public interface IMapWidgetArg : IParameter
{
    string Id { get; }
    int Index { get; }
    bool Active { get; }

    void Load();
}
