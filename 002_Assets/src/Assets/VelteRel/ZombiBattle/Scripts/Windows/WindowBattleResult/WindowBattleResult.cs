/*
 * Fills in and animates the end-of-battle window from an IWindowBattleResultArg. ReadParameter
 * records level progress and works out which side won from IsWin and the local player's side. It
 * then sets the title, names, stars, banner, currency icons and add-friend buttons. A coroutine
 * ticking every Tstep seconds drains the award from the Award label into the winner's cash label,
 * or into both in a draw, using the _aw and _steps fields that ReadParameter fills before starting
 * it. Stars drop and pulse through separate coroutines, and caps bets get a cloned label above the
 * cash label.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Assets.VelteRel.ZombiBattle.Scripts.Utils;
using com.VelteRel;
using com.VelteRel.Games.ZombiBattle;
using UnityEngine;

public class WindowBattleResult : UiWindow
{
    #region Types declaration

    /// <summary>
    /// Seconds between ticks of the award count-up; together with TotalTime it sets how many ticks
    /// the count-up aims for.
    /// </summary>
    private const float Tstep = 0.05f;

    #endregion

    #region Public members
    /// <summary>
    /// Stored through the HasParameter view of this window; the getter's direct cast throws if a
    /// value of another type was stored, while null passes through, which Home checks for.
    /// </summary>
    public IWindowBattleResultArg Parameter
    {
        set {  ((HasParameter)this).Parameter = value; }
        get { return (IWindowBattleResultArg)((HasParameter)this).Parameter; }
    }

    public float SecPerHundred = 1f;
    /// <summary>
    /// Target length of the award count-up in seconds, divided by Tstep into _steps.
    /// </summary>
    public float TotalTime = 3f;
    /// <summary>
    /// Factor by which HeartBeat enlarges the winning star on x and y.
    /// </summary>
    public float HeartBeatScale = 1.6f;
    public UILabel PlayerLeftNameLabel;
    public UILabel PlayerRightNameLabel;
	public UILabel RightCash;
	public UILabel LeftCash;
	public UILabel WindowTitleLabel;
	public UISprite CoinSpritePlayer1;
	public UISprite CoinSpritePlayer2;
	public UISprite MoneySprite;
	public GameObject LeftStar;
	public GameObject RightStar;
	public GameObject LeftStarWinSprite;
	public GameObject RightStarWinSprite;
    public GameObject AddFriendLeft;
    public GameObject AddFriendRight;

    /// <summary>
    /// Account ids of the players shown on each side, kept for the add-friend buttons.
    /// </summary>
    private string _playerLeftId;
    private string _playerRightId;

    public GameObject BannerForFailingGame;
    public UITexture BannerForFailingGameBackground;

    public List<PlayerWidget> PlayerWidgets;
    public UILabel Award;
    public GameObject FacebookBtn;
    #endregion

    /// <summary>
    /// Value each counting label reaches: the whole award, or half of it in a draw.
    /// </summary>
    private int _aw;
    /// <summary>
    /// Tick budget for the count-up, set in ReadParameter before any count-up coroutine starts.
    /// </summary>
    private int _steps;

	protected override void ReadParameter()
    {
        FacebookBtn.SetActive(true);

        if (ZBGameController.Mode != GameMode.PveStory)
        {
            // Progress only advances when the won level is the next unfinished one, so replaying
            // an earlier level leaves LevelsDone unchanged.
            if (Parameter.IsWin && LevelsManager.currentIndex == LevelsManager.LevelsDone)
            {
                LevelsManager.LevelsDone ++;
            }
        }
		else
		{
			Debug.Log("LevelsManagerSingle.LevelsDone "+LevelsManagerSingle.LevelsDone + " "+ LevelsManagerSingle.currentIndex);
			// Story mode keeps its progress in LevelsManagerSingle instead, under the same rule.
			if (Parameter.IsWin && LevelsManagerSingle.currentIndex == LevelsManagerSingle.LevelsDone)
			{
				LevelsManagerSingle.LevelsDone ++;
			}
		}

        // Must be set before PrepareFantasticDigitsShow starts the count-up; the cast truncates,
        // and a TotalTime of 3 gives about 60 steps.
        _steps = (int) (TotalTime / Tstep);

		base.ReadParameter();

        // Marks which widget belongs to the local player.
        PlayerWidgets[0].player = Parameter.YourDirection == ZBZombiDirection.Left;
        PlayerWidgets[1].player = Parameter.YourDirection == ZBZombiDirection.Right;

	    switch (Parameter.AwardType)
	    {
		    case CurrencyType.silver:
				MoneySprite.spriteName = "Silver_003";
				CoinSpritePlayer1.spriteName = CoinSpritePlayer2.spriteName = "Platina_icon@sprite";
			    break;
		    case CurrencyType.gold:
				MoneySprite.spriteName = "Money";
				CoinSpritePlayer1.spriteName = CoinSpritePlayer2.spriteName = "gold_icon@sprite";

				break;
	    }

        // When YourDirection is Left or Right exactly one side wins: the local side if IsWin,
        // otherwise the opposite one; for example, a loss while playing Right makes the left side
        // the winner. In a draw the flags still pick a side, which later steps use to place caps
        // labels and the count-up.
        var isLeftWin = (Parameter.IsWin && Parameter.YourDirection == ZBZombiDirection.Left) ||
                        (!Parameter.IsWin && Parameter.YourDirection == ZBZombiDirection.Right);


        var isRightWin = (Parameter.IsWin && Parameter.YourDirection == ZBZombiDirection.Right) ||
                         (!Parameter.IsWin && Parameter.YourDirection == ZBZombiDirection.Left);


        if (PlayerLeftNameLabel)
        {
        
        PlayerLeftNameLabel.text = isLeftWin ? Parameter.WinnersName : Parameter.LoserName;
        
        }

        if (PlayerRightNameLabel)
        {
            PlayerRightNameLabel.text = isRightWin ? Parameter.WinnersName : Parameter.LoserName;
        }

        _playerLeftId = isLeftWin ? Parameter.WinnersId : Parameter.LoserId;
        _playerRightId = isRightWin ? Parameter.WinnersId : Parameter.LoserId;

        HandleStarAppearance(isLeftWin, isRightWin);

        // Shows the full award rounded to an integer; the count-up later drains this label to 0.
        Award.text = Convert.ToInt32(Parameter.Award).ToString();

        PrepareFantasticDigitsShow(isLeftWin, isRightWin);

        StartMovingStarAndShowCapsLabels(isLeftWin, isRightWin);

        PlayerWidgets[0].Parameter = Parameter.PlayerLeftArg;
        PlayerWidgets[1].Parameter = Parameter.PlayerRightArg;


        // Offered only in multiplayer, only on the opponent's side, and only when that player is
        // not already in the friends data.
        AddFriendLeft.SetActive(ZBGameController.Mode == GameMode.Multiplayer && Parameter.YourDirection != ZBZombiDirection.Left && !Game.Friends.Data.Has(_playerLeftId));
        AddFriendRight.SetActive(ZBGameController.Mode == GameMode.Multiplayer && Parameter.YourDirection != ZBZombiDirection.Right && !Game.Friends.Data.Has(_playerRightId));

		// Only a winner sprite that the earlier steps left active gets the localized sprite name.
		if(LeftStarWinSprite.activeInHierarchy)
		{
			LeftStarWinSprite.GetComponent<UISprite>().spriteName = LocalizationManager.Text("Sprite.BattleResultWinner");
		}

		if(RightStarWinSprite.activeInHierarchy)
		{
			RightStarWinSprite.GetComponent<UISprite>().spriteName = LocalizationManager.Text("Sprite.BattleResultWinner");
		}
    }

    /// <summary>
    /// Caps bets get an extra label: the winner's bet on the winner's side and, in a draw, the
    /// other bet on the opposite side. Nothing runs when neither side won.
    /// </summary>
    private void StartMovingStarAndShowCapsLabels(bool isLeftWin, bool isRightWin)
    {
        if (isLeftWin)
        {
            MoveStar(LeftStar);

            if (Parameter.WinnerBetMoneyType == CurrencyType.caps)
            {
                AddCapsRevardLabel(LeftCash, Parameter.WinnerBetAmount);
            }

            if (Parameter.IsDraw)
            {
                if (Parameter.LoserBetMoneyType == CurrencyType.caps)
                {
                    AddCapsRevardLabel(RightCash, Parameter.LoserBetAmount);
                }
            }

        }
        else if (isRightWin)
        {
            MoveStar(RightStar);

            if (Parameter.WinnerBetMoneyType == CurrencyType.caps)
            {
                AddCapsRevardLabel(RightCash, Parameter.WinnerBetAmount);
            }

            if (Parameter.IsDraw)
            {
                if (Parameter.LoserBetMoneyType == CurrencyType.caps)
                {
                    AddCapsRevardLabel(LeftCash, Parameter.LoserBetAmount);
                }
            }
        }
    }

    /// <summary>
    /// A draw hides both stars; otherwise the title follows the local result and only the winning
    /// side's star is shown.
    /// </summary>
    private void HandleStarAppearance(bool isLeftWin, bool isRightWin)
    {
        if (Parameter.IsDraw)
        {
            WindowTitleLabel.text = LocalizationManager.Text("WindowBattleResult.Draw");
            LeftStar.SetActive(false);
            RightStar.SetActive(false);
        }
        else
        {
            if (Parameter.IsWin)
            {
                WindowTitleLabel.text = LocalizationManager.Text("WindowBattleResult.Win");
            }
            else
            {
                WindowTitleLabel.text = LocalizationManager.Text("WindowBattleResult.Lose");
            }
            LeftStar.SetActive(isLeftWin);
            RightStar.SetActive(isRightWin);
        }
        
        ShowBannerForFailingGame();
    }

    /// <summary>
    /// Chooses which cash labels count up. Convert.ToInt32 rounds half to even, so a draw award of
    /// 5 gives _aw 2 (2.5 → 2) and an award of 7 gives 4 (3.5 → 4).
    /// </summary>
    private void PrepareFantasticDigitsShow(bool isLeftWin, bool isRightWin)
    {
        if (Parameter.IsDraw)
        {
            _aw = Convert.ToInt32(Parameter.Award/2f);
        }
        else
        {
            _aw = Convert.ToInt32(Parameter.Award);
        }

        // When both bets are caps, only the winning side counts up.
        if (Parameter.WinnerBetMoneyType == CurrencyType.caps && Parameter.LoserBetMoneyType == CurrencyType.caps)
        {
            if (isLeftWin)
            {
                StartCoroutine(StartFantasticDigitShow(2.5f, LeftCash));
            }
            else
            {
                StartCoroutine(StartFantasticDigitShow(2.5f, RightCash));
            }
        }
        else if (Parameter.WinnerBetMoneyType == CurrencyType.caps || Parameter.LoserBetMoneyType == CurrencyType.caps)
        {
            // With one caps bet, the winner's side counts up if the winner bet caps. Otherwise,
            // only in a draw, the side opposite the winner counts up, and a non-draw gets no
            // count-up at all.
            if (Parameter.WinnerBetMoneyType == CurrencyType.caps)
            {

                if (isLeftWin)
                {
                    StartCoroutine(StartFantasticDigitShow(2.5f, LeftCash));
                }
                else
                {
                    StartCoroutine(StartFantasticDigitShow(2.5f, RightCash));
                }
            }
            else if (Parameter.IsDraw)
            {
                if (isRightWin)
                {
                    StartCoroutine(StartFantasticDigitShow(2.5f, LeftCash));
                }
                else
                {
                    StartCoroutine(StartFantasticDigitShow(2.5f, RightCash));
                }
            }
        }
        else
        {
            if (Parameter.IsDraw)
            {
                // A draw with no caps bets counts both sides up together, each to the half award.
                StartCoroutine(StartFantasticDigitShow(2.5f, LeftCash, RightCash));             
            }
            else
            {
                if (isLeftWin)
                {
                    StartCoroutine(StartFantasticDigitShow(2.5f, LeftCash));
                }
                else
                {
                    StartCoroutine(StartFantasticDigitShow(2.5f, RightCash));
                }
            }
        }
    }

    /// <summary>
    /// Clones the label's parent under the grandparent and moves the copy at once (zero duration)
    /// to 150 units above the original parent. It then writes the amount into the first label found
    /// and swaps the s_Coin sprite for the cup icon.
    /// </summary>
    private static void AddCapsRevardLabel(UILabel originalrevardLabel, float capsAmount)
    {
        var newLabel = NGUITools.AddChild(originalrevardLabel.transform.parent.parent.gameObject,
            originalrevardLabel.transform.parent.gameObject);

        TweenPosition.Begin(newLabel,
            0,
            new Vector3(originalrevardLabel.transform.parent.transform.localPosition.x, 
                        originalrevardLabel.transform.parent.transform.localPosition.y + 150,
                        originalrevardLabel.transform.parent.transform.localPosition.z));

        var capsLables = newLabel.GetComponentsInChildren<UILabel>();

        if (capsLables.Any())
        {
            capsLables[0].text = capsAmount.ToString();
        }

        var sprites = newLabel.GetComponentsInChildren<UISprite>().Where(go => go.name == "s_Coin").ToList();
        if (sprites.Any())
        {
            sprites[0].spriteName = "Cup_MainMenu2";
        }

    }

    /// <summary>
    /// Lets the argument run its own home action first; in story mode account data is fetched again
    /// before the window hides.
    /// </summary>
    public void Home()
    {
        if (Parameter != null)
        {
            Parameter.Home();
        }

        if (ZBGameController.Mode == GameMode.PveStory)
            Game.Account.GetAccountData();

        Hide();
    }

    #region Animation Help Methods

    /// <summary>
    /// Counts the labels up from 0 to _aw while draining Award from _aw times the label count, one
    /// tick per loop pass. A zero award exits before the delay and leaves the labels untouched.
    /// </summary>
    private IEnumerator StartFantasticDigitShow(float startDelaySec, params UILabel[] lb)
    {

        if (_aw == 0)
        {
            yield break;
        }

        yield return new WaitForSeconds(startDelaySec);
        int bonusCash = 0;
        int awCash = _aw * lb.Count();
        float k = 1f;
        int decrease;
        // Large awards step by _aw / _steps per tick at Tstep: 130 with 60 steps moves by 2 for 65
        // ticks, about 3.25 s. Small awards step by 1 and stretch each wait by k: 20 with 60 steps
        // waits 0.15 s for 20 ticks, 3 s in total.
        if (_aw >= _steps)
        {
            decrease = _aw / _steps;
        }
        else
        {
            k = (float)_steps / _aw;
            decrease = 1;
        }
        while (awCash != 0)
        {
            // Both totals clamp at their limit, so an uneven final step cannot go below 0 or past
            // _aw.
            if (awCash - (decrease * lb.Count()) < 0)
            {
                awCash = 0;
            }
            else
            {
                awCash -= (decrease * lb.Count());
            }
            if (bonusCash + decrease > _aw)
            {
                bonusCash = _aw;
            }
            else
            {
                bonusCash += decrease;
            }

            foreach (var uiLabel in lb)
            {
                uiLabel.text = bonusCash.ToString();
            }

            Award.text = awCash.ToString();
            yield return new WaitForSeconds(Tstep * k);
        }

        // Exact final values are written once the loop ends.
        foreach (var uiLabel in lb)
        {
            uiLabel.text = _aw.ToString();
        }

        Award.text = "0";
    }

    /// <summary>
    /// Drops the star to local y 60 one second in, over twenty fixed timesteps.
    /// </summary>
    private IEnumerator FallingStar(GameObject star)
    {
        yield return new WaitForSeconds(1);
        TweenPosition.Begin(star, Time.fixedDeltaTime*20,
                new Vector3(star.transform.localPosition.x, 60, star.transform.localPosition.z));
    }

    /// <summary>
    /// Starts one second later than FallingStar's move, then pulses twice. Each pulse multiplies
    /// the current x and y scale by HeartBeatScale and then returns to 1, the last return more
    /// slowly; z keeps its value.
    /// </summary>
    private IEnumerator HeartBeat(GameObject star)
    {
        yield return new WaitForSeconds(2);
        TweenScale.Begin(star, Time.fixedDeltaTime * 10,
                     new Vector3(star.transform.localScale.x * HeartBeatScale, star.transform.localScale.y * HeartBeatScale,
                                 star.transform.localScale.z));
        yield return new WaitForSeconds(0.2f);
        TweenScale.Begin(star, Time.fixedDeltaTime * 10,
              new Vector3(1,1,1));
        yield return new WaitForSeconds(0.2f);
         TweenScale.Begin(star, Time.fixedDeltaTime * 10,
                     new Vector3(star.transform.localScale.x * HeartBeatScale, star.transform.localScale.y * HeartBeatScale,
                                 star.transform.localScale.z));
        yield return new WaitForSeconds(0.2f);
        TweenScale.Begin(star, Time.fixedDeltaTime * 50,
               new Vector3(1, 1, 1));
    }

    /// <summary>
    /// No animation in a draw. Both coroutines start together, and their own delays order the fall
    /// before the pulse.
    /// </summary>
    private void MoveStar(GameObject star)
    {
        if (Parameter.IsDraw)
        {
            return;
        }

        StartCoroutine(FallingStar(star));
        StartCoroutine(HeartBeat(star));
    }

    /// <summary>
    /// A win and a loss both show the banner, each with a different preloaded texture; BannerClick
    /// opens the matching screen.
    /// </summary>
    private void ShowBannerForFailingGame()
    {
        if (Parameter.IsDraw)
        {
            BannerForFailingGame.SetActive(false);
        }
        else if (Parameter.IsWin)
        {
            BannerForFailingGame.SetActive(true);
            BannerForFailingGameBackground.mainTexture = Game.BannersPreload.BannerForWindowResultChangeGold;
        }
        else
        {
            BannerForFailingGame.SetActive(true);
            BannerForFailingGameBackground.mainTexture = Game.BannersPreload.BannerForWindowResultGetGold;
        }
    }

    #endregion Animation Help Methods


    public void Share()
    {
        WindowSocialHelper.PostToUserWall();
    }

    public void SendAddLeftFriend()
    {
        // Hiding the button first keeps a second click from sending another request.
        AddFriendLeft.SetActive(false);
        CommonAnalyticsHelper.SendFriendshipRequestCreated();
        Game.Friends.CreateFriendship(_playerLeftId);
    }

    public void SendAddRightFriend()
    {
        AddFriendRight.SetActive(false);
        CommonAnalyticsHelper.SendFriendshipRequestCreated();
        Game.Friends.CreateFriendship(_playerRightId);
    }

    /// <summary>
    /// Sets the exchange flag on a win or the get-caps flag otherwise, then reloads the Main scene.
    /// </summary>
    public void BannerClick()
    {
        Game.isPveGame = false;
        if (Parameter.IsWin)
        {
            Game.FlagOpenExchange = true;
        }
        else
        {
            Game.FlagOpenGetCaps = true;
        }
        Application.LoadLevel("Main");
    }
}
