/*
 * Shows the time from its parameter as minutes and seconds in a label, except in Single mode;
 * Awake exposes the instance through I.
 */
using System;
using UnityEngine;

public class ZBTimeOut : HasParameter
{
	public static ZBTimeOut I
	{
		get; set;
	}	
	//interfaces
	public new IZBTimeOutArg Parameter
	{
		get
		{ return (IZBTimeOutArg)base.Parameter;}
		set
		{ base.Parameter = value;}
	}
	
	public UILabel TimeLabel;

	private void Awake()
	{
		I = this;
		if (TimeLabel != null)
		{
			TimeLabel.text = string.Empty;
		}
	}

	private void Update()
	{
		if (TimeLabel && Parameter != null)
		{
			// Only the minutes and seconds parts are shown: 125 reads 02:05, and 3725 also reads
			// 02:05 because the hour is dropped.
			TimeSpan ts = new TimeSpan(0, 0, Parameter.Time);
			if (TimeLabel != null && ZBGameController.Mode != com.VelteRel.GameMode.Single)
			{
                TimeLabel.text = string.Format("{0:00}:{1:00}", ts.Minutes, ts.Seconds);
			}
		}
	}
}

public class ZBTimeOutArg : IZBTimeOutArg
{
	private int _time;

	public int Time
	{
		get { return _time; }
		set
		{
			if (_time != value)
			{
				_time = value;
			}
		}
	}
}
