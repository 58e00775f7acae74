/// <summary>
/// Hides the main screen menu on construction and shows it again on Close.
/// </summary>
public class WindowCustomizationArg : IParameter
{
	private readonly MainScreen _mainScreen;

	public WindowCustomizationArg(MainScreen mainScreen)
	{
		_mainScreen = mainScreen;
		_mainScreen.ShowMenu(false);
	}

	public void Close()
	{
		_mainScreen.ShowMenu(true);
	}
}
