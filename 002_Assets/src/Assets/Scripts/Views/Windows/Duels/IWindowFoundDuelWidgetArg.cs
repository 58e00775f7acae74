/// <summary>
/// Found-duel row contract: a nickname plus Add and Remove actions.
/// </summary>
public interface IWindowFoundDuelWidgetArg : IParameter
{
    string Nickname { get; }

    void Add();
    void Remove();
}
