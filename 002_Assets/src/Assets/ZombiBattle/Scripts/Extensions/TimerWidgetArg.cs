/*
 * Keeps a countdown in an Extrapolator created from the timeout and 0 and started at once,
 * exposing its current value and calling the optional callback when it completes. The owner
 * advances it through UpdateTime each frame. Stop unsubscribes before stopping, so the callback
 * cannot run after Stop. The handler also unsubscribes itself, so the callback runs at most once.
 */
using System;
using com.VelteRel.Extrapolator;

public class TimerWidgetArg : ITimerWidgetArg
{
	private readonly Extrapolator _timeOut;
	private readonly string _message;
	private readonly MainScreen _mainScreen;
	private System.Action _onAction;


    public TimerWidgetArg(int timeOut, string message, MainScreen mainScreen, System.Action onAction = null)
    {
        _onAction = onAction;
		_timeOut = new Extrapolator(timeOut, 0);
		_timeOut.OnCompleted += OnCompletedTimeOutHandler;
        _timeOut.Start();
    }

    public int TimeValue
    {
        get { return _timeOut.Value; }
    }

    public void UpdateTime(float dlTime)
    {
        _timeOut.Update(dlTime);
    }

    public void Stop()
    {
        _timeOut.OnCompleted -= OnCompletedTimeOutHandler;
        _timeOut.Stop();
    }

    private void OnCompletedTimeOutHandler()
    {
        _timeOut.OnCompleted -= OnCompletedTimeOutHandler;
        if (_onAction != null)
        {
            _onAction();
        }
    }
}
