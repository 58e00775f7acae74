/*
 * Animates the lamps under this object in one of three patterns chosen by lightMode. Start
 * collects the direct children once, then Blink starts the coroutine for the mode. Each coroutine
 * calls Blink again at its end, so the pattern repeats until the object is disabled or destroyed.
 * With a mode outside the three cases, no coroutine starts and the lamps stay unchanged.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MainScreenFestoon : MonoBehaviour 
{
    public FestoonType lightMode;
    /// <summary>
    /// Filled once in Start, so children added later are not animated.
    /// </summary>
    private List<GameObject> lamps = new List<GameObject>();

	private void Start () 
    {
        foreach (Transform trnsLamp in transform)
            lamps.Add(trnsLamp.gameObject);

        Blink();
	}

    private void Blink()
    {
        switch (lightMode)
        {
            case FestoonType.LigthOnOff:
                StartCoroutine(LightOffOn(1, 10));
                break;
            case FestoonType.RuningLight:
                StartCoroutine(RuningLight(0.2f, 5));
                break;
            case FestoonType.DualLight:
                StartCoroutine(DualLight(0.5f));
                break;
        }
    }

    private IEnumerator LightOffOn(float delay, float lightTime)
    {
        yield return new WaitForSeconds(delay);
        foreach (GameObject lamp in lamps)
            TweenColor.Begin(lamp, Time.fixedDeltaTime * lightTime, Color.clear);

        yield return new WaitForSeconds(delay);
        foreach (GameObject lamp in lamps)
            TweenColor.Begin(lamp, Time.fixedDeltaTime * lightTime, Color.white);

        Blink();
    }

    private IEnumerator RuningLight(float delay, float lightTime)
    {
        foreach (GameObject lamp in lamps)
            TweenColor.Begin(lamp, Time.fixedDeltaTime * lightTime, Color.clear);

        for (int i = 0; i < lamps.Count; i++)
        {
            TweenColor.Begin(lamps[i], Time.fixedDeltaTime * lightTime, Color.white);
            // The previous lamp wraps around; with 5 lamps, step i = 0 turns off lamp 4.
            TweenColor.Begin(lamps[i - 1 < 0 ? lamps.Count - 1 : i - 1], Time.fixedDeltaTime * lightTime, Color.clear);

            yield return new WaitForSeconds(delay);
        }

        // Calling Blink from inside the coroutine starts a new coroutine rather than looping, and
        // the current one then ends.
        Blink();
    }

    private IEnumerator DualLight(float delay)
    {
        for (int i = 0; i < lamps.Count; i++)
        {
            if (i % 2 == 0)
                lamps[i].GetComponent<UISprite>().color = Color.clear;
            else
                lamps[i].GetComponent<UISprite>().color = Color.white;
        }

        yield return new WaitForSeconds(delay);
        for (int i = 0; i < lamps.Count; i++)
        {
            if (i % 2 == 0)
                lamps[i].GetComponent<UISprite>().color = Color.white;
            else
                lamps[i].GetComponent<UISprite>().color = Color.clear;
        }

        yield return new WaitForSeconds(delay);
        Blink();
    }
}
