/*
 * Runs a countdown built from timeOut and started in the constructor. The widget drives it by
 * calling UpdateTime each frame. On completion it runs the optional callback and then shows a
 * message dialog whose OK hides all windows and shows the main screen menu. Stop detaches the
 * completion handler before stopping, so a stopped countdown shows no dialog.
 */
using System;
using com.VelteRel;
using com.VelteRel.Dialogs;
using com.VelteRel.Extrapolator;

public class AutoCloseWindowByTimeOutWidgetWidgetArg : IAutoCloseWindowByTimeOutWidgetWidgetArg
{
    private readonly Extrapolator _timeOut;
    private readonly string _message;
    private readonly MainScreen _mainScreen;
    private Action _onAction;

    public AutoCloseWindowByTimeOutWidgetWidgetArg(int timeOut, string message, MainScreen mainScreen, Action onAction = null)
    {
        _message = message;
        _mainScreen = mainScreen;
        _onAction = onAction;
        _timeOut = new Extrapolator(timeOut, 0);
        // Subscribed before Start, so a completion raised by Start itself is still handled.
        _timeOut.OnCompleted += OnCompletedTimeOutHandler;
        _timeOut.Start();
    }
    public int TimeValue { get { return _timeOut.Value; } }

    public void UpdateTime(float dlTime)
    {
        _timeOut.Update(dlTime);
    }

    public void Stop()
    {
        // Detaching first means this object no longer reacts to completion, whatever Stop raises.
        _timeOut.OnCompleted -= OnCompletedTimeOutHandler;
        _timeOut.Stop();
    }

    private void OnCompletedTimeOutHandler()
    {
        // Unsubscribes first, so the callback and dialog happen at most once even if completion is
        // raised again.
        _timeOut.OnCompleted -= OnCompletedTimeOutHandler;

        if (_onAction != null)
            _onAction();

        // The callback runs before the dialog is shown.
        DialogManager.ShowDialog(new WindowMessageArg(_message)
            {
                ActionOk = () =>
                    {
                        WindowsManager.HideAllWindows();
                        _mainScreen.ShowMenu(true);
                    }
            });
    }
}
