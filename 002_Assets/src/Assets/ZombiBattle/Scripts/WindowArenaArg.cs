/*
 * Carries the arena window's readable, replaceable currency type and hides the main screen menu
 * from construction until Close.
 */
using com.VelteRel;
using com.VelteRel.Account;
using com.VelteRel.Dialogs;

public class WindowArenaArg : IWindowArenaArg, IParameter
{
    private CurrencyType type;
    private readonly MainScreen _mainScreen;

    public WindowArenaArg(CurrencyType _type, MainScreen mainScreen)
    {
        _mainScreen = mainScreen;
        _mainScreen.ShowMenu(false);
        type = _type;
    }
	
	public CurrencyType GetCurType() {
		return type;
	}
	
	public void SetType(CurrencyType _type) {
		type = _type;
	}

    /// <summary>
    /// Restores the menu that the constructor hid.
    /// </summary>
    public void Close()
    {
        _mainScreen.ShowMenu(true);
    }
}
