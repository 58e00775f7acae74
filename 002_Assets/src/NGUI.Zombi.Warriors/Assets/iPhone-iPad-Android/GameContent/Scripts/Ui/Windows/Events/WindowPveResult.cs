/*
 * Fills and animates the single-player result screen. The base window drives ReadParameter, which
 * reads an IWindowPveResultArg. On a win it advances level progress and the saved star record. It
 * then fills the name, award, stat and weapon labels, and starts the falling-star and heartbeat
 * coroutines on the side that won. The Home and NextOrReplay buttons hand control to the argument
 * before the window hides.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using com.VelteRel;
using Assets.VelteRel.ZombiBattle.Scripts.Utils;
using com.VelteRel.Games.ZombiBattle.Model;
using UnityEngine;

/// <summary>
/// Plays all of its tweeners at once. FallingStar calls Play on each of the three entries in Stars.
/// </summary>
public class StarsController : MonoBehaviour
{
    public UITweener[] tweenners;

	public void Play()
	{
		foreach ( UITweener t in tweenners )
		{
			t.Play();
		}
	}
}

public class WindowPveResult : UiWindow
{
    private const float Tstep = 0.05f;
    public float SecPerHundred = 1.0f;

    public float TotalTime = 3.0f;
    public float HeartBeatScale = 1.6f;
    public UILabel PlayerLeftNameLabel;
    public UILabel PlayerRightNameLabel;

    public UISprite MoneySprite;

    public GameObject LeftStar;
    public GameObject RightStar;
    public GameObject LeftStarWinSprite;
    public GameObject RightStarWinSprite;

    private string _playerLeftId;
    private string _playerRightId;

    public List<PlayerWidget> PlayerWidgets;

    public UILabel Award;
    public UILabel HpValue;
    public UILabel AimValue;
    public UILabel WpnValue;
    public UISprite WpnIcon;
    public GameObject nextLevelBtn;
    public StarsController[] Stars;
    public GameObject FacebookBtn;

    private int _aw;
    /// <summary>
    /// Tick count, recomputed from TotalTime divided by Tstep each time ReadParameter runs.
    /// </summary>
    private int _steps;

    public new IWindowPveResultArg Parameter
    {
        get { return (IWindowPveResultArg)base.Parameter; }
        set { base.Parameter = value; }
    }

    protected override void ReadParameter()
    {
        FacebookBtn.SetActive(true);

        Debug.Log("LevelsManagerSingle.LevelsDone " + LevelsManagerSingle.LevelsDone +
                  " " + LevelsManagerSingle.currentIndex);
        // Progress only moves forward. A win on a level at or past LevelsDone raises it by one.
        // Example: with LevelsDone 4, a win at currentIndex 4 gives 5, while a win at index 2
        // changes nothing.
        if (Parameter.IsWin && LevelsManagerSingle.currentIndex >= LevelsManagerSingle.LevelsDone)
        {
            LevelsManagerSingle.LevelsDone++;  
        }

        if (Parameter.IsWin && Parameter.Stars > 0)
        {
            Debug.Log(Application.loadedLevelName + " " + Parameter.Stars);
            // The best star count is stored per scene under a key built from the scene name. Equal
            // or higher counts overwrite it, so a lower result never replaces a better one.
            if (PlayerPrefs.GetInt("LevelStar_" + Application.loadedLevelName, 0) <= Parameter.Stars)
            {
                PlayerPrefs.SetInt("LevelStar_" + Application.loadedLevelName, Parameter.Stars);
            }
        }

        _steps = (int)(TotalTime / Tstep);

        // The list needs at least two widgets. Index 0 is flagged as the player and index 1 as the
        // opponent.
        PlayerWidgets[0].player = true;
        PlayerWidgets[1].player = false;

        if (PlayerLeftNameLabel)
        {
            PlayerLeftNameLabel.text = Parameter.IsWin ? Parameter.WinnersName : Parameter.LoserName;
        }

        // Exactly one result star is shown: the left one on a win, the right one on a loss. That
        // same side then gets both animations.
        if (LeftStar)
        {
            LeftStar.SetActive(Parameter.IsWin);
        }

        if (RightStar)
        {
            RightStar.SetActive(!Parameter.IsWin);
        }

        if (Parameter.IsWin)
        {
            StartCoroutine(FallingStar(LeftStar));
            StartCoroutine(HeartBeat(LeftStar));

            CommonAnalyticsHelper.SendTutorialStep(LevelsManager.currentIndex);
        }
        else
        {
            StartCoroutine(FallingStar(RightStar));
            StartCoroutine(HeartBeat(RightStar));
        }

        PlayerWidgets[0].Parameter = Parameter.PlayerLeftArg;
        PlayerWidgets[1].Parameter = Parameter.PlayerRightArg;

        // Convert.ToInt32 rounds the float award to the nearest integer, with halves going to
        // even, so 2.5 shows as 2.
        Award.text = Convert.ToInt32(Parameter.Award).ToString();

        HpValue.text = Parameter.Hp.ToString();

        AimValue.text = Parameter.Aim.ToString();

        // A round count of zero or less shows localized text instead of the number.
        WpnValue.text = Parameter.Wpn > 0 ? Parameter.Wpn.ToString() : LocalizationManager.Text("StoneAmountOfRounds");

        // The icon comes from the first active weapon. Its id is a string that must parse as an
        // integer, so an empty list or a non-numeric id throws here.
        WpnIcon.spriteName =
            GameConfig.GetWeapon(int.Parse(Game.Account.Data.ActiveWeapons[0].weaponId)).GetIcon();

        if (LevelsManagerSingle.currentIndex >= LevelsManagerSingle.GetLevelsCount(-1))
        {
            nextLevelBtn.SetActive(false);
        }
        else
        {
            nextLevelBtn.SetActive(true);
        }

        // The localized winner sprite is only applied to objects that are active in the hierarchy
        // after the SetActive calls above.
        if (LeftStarWinSprite.activeInHierarchy)
        {
            LeftStarWinSprite.GetComponent<UISprite>().spriteName = LocalizationManager.Text("Sprite.BattleResultWinner");
        }
        if (RightStarWinSprite.activeInHierarchy)
        {
            RightStarWinSprite.GetComponent<UISprite>().spriteName = LocalizationManager.Text("Sprite.BattleResultWinner");
        }

        // Star i-1 is shown when i is within the earned count. For example, Stars = 2 shows the
        // first two and hides the third. The array needs at least three entries.
        for (int i = 1; i <= 3; i++)
        {
            Stars[i - 1].gameObject.SetActive(i <= Parameter.Stars);
        }

        // The base ReadParameter runs last, after every label and star is set.
        base.ReadParameter();
    }

    private void StartMovingStarAndShowCapsLabels(bool isLeftWin, bool isRightWin)
    {
        if (isLeftWin)
        {
            MoveStar(LeftStar);
        }
        else if (isRightWin)
        {
            MoveStar(RightStar);
        }
    }

    private void HandleStarAppearance(bool isLeftWin, bool isRightWin)
    {
        if (Parameter.IsDraw)
        {
            LeftStar.SetActive(false);
            RightStar.SetActive(false);
        }
        else
        {
            LeftStar.SetActive(isLeftWin);
            RightStar.SetActive(isRightWin);
        }
    }

    private static void AddCapsRevardLabel(UILabel originalrevardLabel, float capsAmount)
    {
        GameObject go = NGUITools.AddChild(originalrevardLabel.transform.parent.parent.gameObject, originalrevardLabel.transform.parent.gameObject);

        TweenPosition.Begin(go, 0f, new Vector3(originalrevardLabel.transform.parent.transform.localPosition.x,
            originalrevardLabel.transform.parent.transform.localPosition.y + 150f, originalrevardLabel.transform.parent.transform.localPosition.z));

        UILabel[] labels = go.GetComponentsInChildren<UILabel>();
        if (labels.Any())
        {
            labels[0].text = capsAmount.ToString();
        }

        List<UISprite> sprites =
            go.GetComponentsInChildren<UISprite>().Where(sprite => sprite.name == "s_Coin").ToList();
        if (sprites.Any())
        {
            sprites[0].spriteName = "Cup_MainMenu2";
        }
    }

    /// <summary>
    /// The argument acts first. In single-player mode, account data is then refreshed before the
    /// window hides.
    /// </summary>
    public void Home()
    {
        if (Parameter != null)
        {
            Parameter.Home();
        }

        if (ZBGameController.Mode == GameMode.Single)
        {
            Game.Account.GetAccountData();
        }

        Hide();
    }

    private IEnumerator StartFantasticDigitShow(float startDelaySec, params UILabel[] lb)
    {
        if (_aw == 0)
        {
            yield break;
        }
        yield return new WaitForSeconds(startDelaySec);

        int bonusCash = 0;
        int aww = _aw;
        float k = 1;
        int decrease;
        if (aww >= _steps)
        {
            decrease = _aw / _steps;
        }
        else
        {
            k = _steps / _aw;
            decrease = 1;
        }
        while (aww != 0)
        {
            if (aww - decrease * lb.Count() < 0)
            {
                aww = 0;
            }
            else
            {
                aww -= decrease * lb.Count();
            }

            if (bonusCash + decrease > _aw)
            {
                bonusCash = _aw;
            }
            else
            {
                bonusCash += decrease;
            }

            foreach (UILabel l in lb)
            {
                l.text = bonusCash.ToString();
            }

            Award.text = aww.ToString();

            yield return new WaitForSeconds(Tstep * k);
        }
        foreach (UILabel l in lb)
        {
            l.text = _aw.ToString();
        }

        Award.text = "0";
    }

    /// <summary>
    /// After one second, tweens the star to local y 60 over twenty fixed timesteps, keeping x and
    /// z. It then plays all three StarsController groups.
    /// </summary>
    private IEnumerator FallingStar(GameObject star)
    {
        yield return new WaitForSeconds(1.0f);
        TweenPosition.Begin(star, Time.fixedDeltaTime * 20, new Vector3(star.transform.localPosition.x, 60.0f, star.transform.localPosition.z));
      
  	    for (int i = 1; i <= 3; i++)
  			Stars[i-1].Play();
    }

    /// <summary>
    /// Begins one second after the fall tween and pulses the star twice. Each growth multiplies the
    /// current x and y scale by HeartBeatScale, and each shrink returns to scale 1. The last shrink
    /// uses a slower tween of fifty timesteps.
    /// </summary>
    private IEnumerator HeartBeat(GameObject star)
    {
        yield return new WaitForSeconds(2.0f);
        TweenScale.Begin(star, Time.fixedDeltaTime * 10, new Vector3(star.transform.localScale.x * HeartBeatScale, star.transform.localScale.y * HeartBeatScale, star.transform.localScale.z));
        yield return new WaitForSeconds(0.2f);
        TweenScale.Begin(star, Time.fixedDeltaTime * 10, new Vector3(1f, 1f, 1f));
        yield return new WaitForSeconds(0.2f);
        TweenScale.Begin(star, Time.fixedDeltaTime * 10, new Vector3(star.transform.localScale.x * HeartBeatScale, star.transform.localScale.y * HeartBeatScale, star.transform.localScale.z));
        yield return new WaitForSeconds(0.2f);
        TweenScale.Begin(star, Time.fixedDeltaTime * 50, new Vector3(1f, 1f, 1f));
    }

    private void MoveStar(GameObject star)
    {
        if (Parameter.IsDraw)
        {
            return;
        }

        StartCoroutine(FallingStar(star));
        StartCoroutine(HeartBeat(star));
    }

    public void Share()
    {
        WindowSocialHelper.PostToUserWall();
    }

    /// <summary>
    /// On a win, the argument receives the next index and currentIndex is then advanced. On a loss,
    /// it receives the current index for a replay. The window hides whether or not an argument is
    /// set.
    /// </summary>
    public void NextOrReplay()
    {
        if (Parameter != null)
        {
            if (Parameter.IsWin)
            {
                Parameter.NextOrReplay(LevelsManagerSingle.currentIndex + 1);
                LevelsManagerSingle.currentIndex++;
            }
            else
            {
                Parameter.NextOrReplay(LevelsManagerSingle.currentIndex);
            }
        }

        Hide();
    }
}
