/*
 * Each frame while a parameter is set, this widget shows the parameter's remaining time in the
 * label and passes the frame's elapsed time to the parameter. The countdown state lives in the
 * parameter object; Stop only forwards to it.
 */
using UnityEngine;

public class AutoCloseWindowByTimeOutWidgetWidget : NGUIWindowWidget
{
    public UILabel TimeLabel;
    public int TimeOut;

    public IAutoCloseWindowByTimeOutWidgetWidgetArg Parameter
    {
        // The cast throws if the stored parameter is another type.
        get { return (IAutoCloseWindowByTimeOutWidgetWidgetArg)base.Parameter; }
        set { base.Parameter = value; }
    }


    private void Awake()
    {
    }

    protected override void ReadParameter()
    {
        base.ReadParameter();
    }

    private void Update()
    {
        if (Parameter == null)
            return;

        if (TimeLabel != null)
            TimeLabel.text = Parameter.TimeValue.ToString();

        // Passed as a negative step.
        Parameter.UpdateTime(-Time.deltaTime);
    }

    public void Stop()
    {
        if (Parameter == null)
            return;

        Parameter.Stop();
    }
}
