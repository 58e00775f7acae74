/// <summary>
/// Аргумент окна ожидания.
/// </summary>
public class WindowWaitArg : IParameter
{
}
