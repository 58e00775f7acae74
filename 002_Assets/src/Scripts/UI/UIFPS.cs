/*
 * Shows the average frame rate in a label, refreshed about once per second of real time. Each
 * frame adds the rate 1/deltaTime to a running sum; when the interval runs out, the label shows
 * the sum divided by the frame count and the counters reset. Enabled is static, so clearing it
 * blanks the label of every instance.
 */
using System.Timers;
using UnityEngine;

namespace Assets.VelteRel.ZombiBattle.UI.Scripts
{
    public class UIFPS : MonoBehaviour
    {
        private const float UpdateInterval = 1f;
        private float _accum = 0; // FPS accumulated over the interval
        private float _frames = 0; // Frames drawn over the interval
        private float _timeLeft = 0f; // Left time for current interval
        private float _fps = 0;
        private float _lastSample = 0;
        private float _maxFps;
        private float _minFps = 60;
        public UILabel FpsLabel;

        public static bool Enabled = true;

        void Start()
        {
            _timeLeft = UpdateInterval;
            // Uses real time, so the reading ignores Time.timeScale.
            _lastSample = Time.realtimeSinceStartup;
            FpsLabel.text = string.Empty;
        }

        private void Update()
        {
            if (!Enabled)
            {
                FpsLabel.text = string.Empty;
                return;
            }
            float timenow = Time.realtimeSinceStartup;
            float deltaTime = timenow - _lastSample;
            _lastSample = timenow;
            _timeLeft -= deltaTime;
            // This averages per-frame rates, not frames counted. For frames of 0.01 and 0.03
            // seconds it gives (100 + 33.3) / 2 = 66.7, while 2 frames in 0.04 seconds is 50.
            float fps = (1 / deltaTime);
            _accum += fps;
            _minFps = Mathf.Min(_minFps, fps);
            _maxFps = Mathf.Max(_maxFps, fps);
            _frames++;
            // The interval is reset to its full length, so any overshoot past zero is dropped
            // rather than carried into the next interval.
            if (!(_timeLeft <= 0.0)) return;
            _fps = _accum / _frames;
            FpsLabel.text = string.Format("fps: {0}", _fps.ToString("f1"));
            _timeLeft = UpdateInterval;
            _accum = 0f;
            _frames = 0f;
            _minFps = 60;
            _maxFps = 0;
        }
    }
}
