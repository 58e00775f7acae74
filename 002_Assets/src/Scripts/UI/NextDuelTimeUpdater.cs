/*
 * Counts down to the next duel. SetDateTime turns seconds into a local deadline and shows the
 * timer block. Update redraws the remaining time each frame until the deadline passes, then shows
 * the arena icon and label instead.
 */
using System;
using UnityEngine;

public class NextDuelTimeUpdater : MonoBehaviour
{
    public UILabel TimerLabel;
    public GameObject TimerBlock;
    public GameObject ArenaLabel;
    public GameObject ArenaIcon;

    private DateTime _serverTimeOffset;

    private bool _timerEnable;

    private void Awake()
    {
        _timerEnable = false;
    }

    private void Update()
    {
        if(!_timerEnable)
            return;

        if (DateTime.Now >= _serverTimeOffset)
        {
            _timerEnable = false;
            ShowArenaIcon();
            return;
        }

        // A remaining 01:05:30.1234567 is split on '.' so that only 01:05:30 is shown.
        TimerLabel.text = _serverTimeOffset.Subtract(DateTime.Now).ToString().Split('.')[0];
    }

    public void SetDateTime(int seconds)
    {
        // Zero skips the countdown and shows the arena icon at once.
        if (seconds == 0)
        {
            ShowArenaIcon();
            return;
        }
        _serverTimeOffset = DateTime.Now.AddSeconds(seconds);
        _timerEnable = true;
        TimerBlock.SetActive(true);
        ArenaIcon.SetActive(false);
        ArenaLabel.SetActive(false);
    }

    public void ShowArenaIcon()
    {
        TimerBlock.SetActive(false);
        ArenaIcon.SetActive(true);
        ArenaLabel.SetActive(true);
        
    }
}
