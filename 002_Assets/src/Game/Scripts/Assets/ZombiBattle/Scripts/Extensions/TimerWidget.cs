/*
 * Each frame, draws the parameter's remaining time as minutes and zero-padded seconds, then
 * advances the timer. Stop forwards to the parameter, which detaches its completion callback.
 */
using UnityEngine;

public class TimerWidget : NGUIWindowWidget
{
	public ITimerWidgetArg Parameter
    {
        get { return (ITimerWidgetArg)base.Parameter; }
        set { base.Parameter = value; }
    }

	public UILabel TimeLabel;

	public int TimeOut;

	private int _min, _sec;

	private void Awake()
    {
	}

    protected override void ReadParameter()
    {
        base.ReadParameter();
    }

    private void Update()
    {
	    if (Parameter != null)
	    {
		    if (TimeLabel != null)
		    {
                // TimeValue is an int, so dividing by 60 already truncates. For example, 125 gives
                // _min 2 and _sec 5, shown as "2:05".
                _min = Mathf.FloorToInt(Parameter.TimeValue/60);
                _sec = Parameter.TimeValue - _min*60;
                TimeLabel.text = string.Format("{0}:{1:D2}", _min, _sec);
		    }
           
		    // The delta is passed as a negative number so the value falls as frames elapse. The
		    // label therefore shows the value from before this frame's step.
		    Parameter.UpdateTime(-Time.deltaTime);
	    }
	}

    public void Stop()
    {
        if (Parameter != null)
        {
            Parameter.Stop();
        }
    }
}
