/*
 * Shows a 30-second countdown from Start. Once more than 30 seconds have passed, each frame calls
 * CloseMap on the scene's ZBGameController.
 */
using System;
using UnityEngine;

public class WaitEnemy : MonoBehaviour
{
    public UILabel waitEnemyTimer;
    private DateTime _timerStart;

    private void Start()
    {
        _timerStart = DateTime.Now;
    }

    private void Update()
    {
        if ((DateTime.Now - _timerStart).TotalSeconds > 30)
            GameObject.FindObjectOfType<ZBGameController>().CloseMap();

        // {0:00} rounds, so 29.6 seconds left shows as 30.
        waitEnemyTimer.text = string.Format("{0:00}", 30 - (DateTime.Now - _timerStart).TotalSeconds);
    }
}
