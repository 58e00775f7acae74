/*
 * Arena window argument: gets and sets its currency type, and closes it.
 */
using com.VelteRel;

public interface IWindowArenaArg : IParameter
{
    CurrencyType GetCurType();
    void SetType(CurrencyType type);
    void Close();
}
