using System;
using UnityEngine;

public class WaitEnemy : MonoBehaviour
{
    public UILabel waitEnemyTimer;
    private double _timerStart;

    private void Start()
    {
        _timerStart = DateTime.Now.TimeOfDay.TotalSeconds;
    }

    private void Update()
    {
        if (DateTime.Now.TimeOfDay.TotalSeconds - _timerStart > 30)
            GameObject.FindObjectOfType<ZBGameController>().CloseMap();

        waitEnemyTimer.text = string.Format("{0:00}", 30 - (DateTime.Now.TimeOfDay.TotalSeconds - _timerStart));
    }
}
