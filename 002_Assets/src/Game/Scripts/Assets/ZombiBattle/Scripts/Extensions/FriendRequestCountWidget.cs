/*
 * Every frame, once a parameter is set, shows or hides the request count container by the
 * parameter's IsActive flag and writes its Count into the label. Both references are optional and
 * are skipped when unassigned, so the widget can show only a badge or only a number.
 */
using UnityEngine;

public class FriendRequestCountWidget : NGUIWindowWidget
{
	public IFriendRequestCountWidgetArg Parameter
    {
        get { return (IFriendRequestCountWidgetArg)base.Parameter; }
        set { base.Parameter = value; }
    }

	public Transform RequestCountContainer;
	public UILabel   RequestCountLabel;


	private void Awake()
    {
	}

    protected override void ReadParameter()
    {
        base.ReadParameter();
    }

    /// <summary>
    /// The value is polled every frame rather than pushed, so changes in the underlying request
    /// list appear on the next frame.
    /// </summary>
    private void Update()
    {
	    if (Parameter != null)
	    {
	        if (RequestCountContainer)
	        {
                RequestCountContainer.gameObject.SetActive(Parameter.IsActive);
	        }

	        if (RequestCountLabel)
	        {
	            RequestCountLabel.text = Parameter.Count.ToString();
	        }
	    }
	}

}
