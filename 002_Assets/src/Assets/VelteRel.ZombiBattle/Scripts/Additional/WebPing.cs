/*
 * Measures round-trip latency to the game server by repeatedly requesting a ping endpoint, and
 * keeps a short history of the results. Init starts the first request, and from then on Update
 * drives the loop. Update starts a new DoPing two seconds after the last reply, or restarts it
 * when a request runs past five seconds. DoPing turns the elapsed time into PingTime, whose setter
 * maintains the history that AvaragePingTime averages, with -1 marking a failure. Nothing runs in
 * PvE games or before Init.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class WebPing : MonoBehaviour
{
    private const int ServerDelayInMilliseconds = 20;
    private const int PingUpdateTimeInSeconds = 2;
    private const int NumberOfPingsForCalculatingAvaragePingTime = 4;
    private const int MaximumWaitTimeInSeconds = 5;

    private readonly string PingUrl = "http://" + UnityWebController.BaseUrl.Host + ":" +
                                      UnityWebController.BaseUrl.Port + "/ping_api";

    /// <summary>
    /// Holds at most four recent samples, and a -1 failure marker is never mixed with real values.
    /// </summary>
    private readonly Queue<int> _historyOfPings = new Queue<int>();

    private int _pingTime;

    private WWW _www;
    private DateTime _startTime;
    private DateTime _endTime;

    private string _lastError;

    public static WebPing _instance;
    private float time;


    #region Accessors

    // ms
    public int PingTime
    {
        get { return _pingTime; }

        // A -1 replaces the whole history with [-1], and the next real value clears that marker
        // first. Past four entries the oldest is dropped, so pings 40, 60, 50, 70 and then 30
        // leave 60, 50, 70, 30.
        private set
        {
            _pingTime = value;

            if (value == -1)
            {
                _historyOfPings.Clear();
            }
            else if (_historyOfPings.Any() && _historyOfPings.Peek() == -1)
            {
                _historyOfPings.Clear();
            }

            _historyOfPings.Enqueue(value);

            if (_historyOfPings.Count > NumberOfPingsForCalculatingAvaragePingTime)
            {
                _historyOfPings.Dequeue();
            }
        }
    }



    // ms
    public int AvaragePingTime
    {
        get
        {
            // Integer mean of the history: 60+50+70+30 = 210, and 210 / 4 = 52. Right after a
            // failure it returns -1. At least one sample must have been recorded.
            return _historyOfPings.Sum() / _historyOfPings.Count;
        }
    }

    public string LastError
    {
        get { return _lastError; }
        private set
        {
            Debug.LogError("Error while trying to ping: " + value);
            _lastError = value;
        }
    }

    public void Init()
    {
        _startTime = DateTime.Now;
        _endTime = DateTime.Now;
        StartCoroutine(DoPing());
    }



    #endregion



    #region Unity API

    void Awake()
    {
        if (_instance != null)
        {
            Destroy(_instance);

            Debug.LogError("There are two " + GetType().Name + " instances in the game. Should not be happening.");
        }

        _instance = this;
        time = Time.time;
    }

    void Update()
    {
        if (Game.isPveGame)
            return;

        if (_www == null)
            return;

        if (!_www.isDone)
        {
            // On timeout the start time is reset, a failure is recorded and a fresh request
            // replaces the pending one.
            if (DateTime.Now.Subtract(_startTime).TotalSeconds > MaximumWaitTimeInSeconds)
            {
                _startTime = DateTime.Now;
                PingTime = -1;
                LastError = string.Format("The ping response was longer than {0} seconds.", MaximumWaitTimeInSeconds);
                StartCoroutine(DoPing());
            }
        }

        if (_www.isDone)
        {
            // _endTime > _startTime means the latest request has finished and been timed, so the
            // next ping waits two seconds after that reply.
            if (DateTime.Now.Subtract(_endTime).TotalSeconds > PingUpdateTimeInSeconds && _endTime > _startTime)
            {
                _startTime = DateTime.Now;
                StartCoroutine(DoPing());
            }
        }
    }

    #endregion Unity API



    #region Methods

    IEnumerator DoPing()
    {
        _www = new WWW(PingUrl);
        var www = _www;
        yield return www;
        // A timeout in Update may have replaced _www with a newer request, so a stale one exits
        // here without recording anything.
        if (www != _www)
            yield break;
        _endTime = DateTime.Now;

        if (_www.error != null)
        {
            PingTime = -1;
            LastError = _www.error;
        }
        else
            PingTime = (int)((_endTime.Subtract(_startTime).TotalMilliseconds - ServerDelayInMilliseconds) / 2);
    }

    #endregion
}
