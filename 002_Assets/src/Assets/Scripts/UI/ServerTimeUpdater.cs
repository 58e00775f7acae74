/*
 * Shows the server's clock time on a label. All instances share one static offset, and the label
 * stays hidden until SetServerDateTime is called.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(UILabel))]
public class ServerTimeUpdater : MonoBehaviour
{
    private UILabel _uiLabel;

    private static TimeSpan _serverTimeOffset;
    private static bool _isTimeSet;

    private void Awake()
    {
        _uiLabel = gameObject.GetComponent<UILabel>();
        _uiLabel.enabled = _isTimeSet;
    }

    private void Update()
    {
        if(!_isTimeSet)
            return;

        _uiLabel.enabled = true;
        _uiLabel.text = DateTime.Now.Subtract(_serverTimeOffset).ToString("HH:mm");
    }

    public static void SetServerDateTime(DateTime serverDateTime)
    {
        // Local 12:00 and server 10:30 give an offset of 1:30, so a local 12:10 is shown as 10:40.
        _serverTimeOffset = DateTime.Now.Subtract(serverDateTime);
        _isTimeSet = true;
    }
}
