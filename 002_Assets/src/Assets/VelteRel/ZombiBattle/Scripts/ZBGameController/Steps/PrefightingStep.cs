/*
 * Game step that plays the pre-fight countdown. It hides the waiting widgets, plays the countdown
 * sound, shows both nicknames by side, then counts 3, 2, 1, FIGHT! on the FIGHT! widget before
 * finishing. The countdown is a HOTween sequence of four one-second tweens whose completion
 * callbacks change the label, so the step ends about four seconds after Start.
 */
using System;
using com.VelteRel;
using com.VelteRel.BattleServer.Model;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.LifeCicle.Steps;
using com.VelteRel.Games.ZombiBattle.Model;
using Holoville.HOTween;
using UnityEngine;

public class PrefightingStep : GameStep
{
    private const string START_VALUE = "3";
    public FightWidget FightWidget;
    /// <summary>
    /// Written only by the tweens below, which use it as a one-second timer between label changes.
    /// </summary>
    public string value;

    public PrefightingStep(IGameData gameData) : base(gameData)
    {
        GameObject fightObject = GameObject.Find("FIGHT!");

        if (fightObject)
        {
            FightWidget = fightObject.GetComponent<FightWidget>();
        }
    }

    public override void Start(SendEvent sendEvent)
    {
        // All work, including the call that ends the step, runs only when the constructor found
        // the widget.
        if (FightWidget)
        {
            UnityEngine.Object.FindObjectOfType<WaitEnemy>().gameObject.SetActive(false);

            FightWidget.HourglassWaitingWidget.gameObject.SetActive(false);
            SoundController.I.PlaySfx(gamesfx.Countdown, false);

            FightWidget.VSLabel.text = "VS";
            Zombi[] zombis = ((Players)GameData.GetData<Players>()).ToArray<Zombi>();
            foreach (Zombi z in zombis)
            {
                // Only Left and Right set a nickname; if several zombies share a side, the last
                // one in the array is shown.
                switch (z.Direction)
                {
                    case ZBZombiDirection.Left:
                        FightWidget.NicknameLeft.text = z.Name;
                        break;
                    case ZBZombiDirection.Right:
                        FightWidget.NicknameRight.text = z.Name;
                        break;
                }
            }

            FightWidget.FightLabel.text = START_VALUE;

            Sequence fightSequence = new Sequence();
            // First second: the label already shows 3 and switches to 2 when this tween completes.
            fightSequence.Append(HOTween.To(this, 1f, new TweenParms().Prop("value", START_VALUE)
                .OnComplete(() => { FightWidget.FightLabel.text = "2"; })));

            fightSequence.Append(HOTween.To(this, 1f, new TweenParms().Prop("value", "2")
                .OnComplete(() => { FightWidget.FightLabel.text = "1"; })));

            fightSequence.Append(HOTween.To(this, 1f, new TweenParms().Prop("value", "1")
                .OnComplete(() =>
                {
                    // Third second ends by hiding the nicknames, showing FIGHT! and playing the
                    // fight sound.
                    FightWidget.NicknameGroup.SetActive(false);
                    FightWidget.FightLabel.text = "FIGHT!";
                    SoundController.I.PlaySfx(gamesfx.Fight, false);
                })));

            // Fourth second keeps FIGHT! on screen, then clears the label and ends the step.
            fightSequence.Append(HOTween.To(this, 1f, new TweenParms().Prop("value", "1")
                .OnComplete(() =>
                 {
                     FightWidget.FightLabel.text = string.Empty;
                     OnFinished();
                 })));

            fightSequence.Play();           
        }
    }

    public override void Update(float value = 0)
    {
    }

    public override string StepId
    {
        get { return "PrefightingStep"; }
    }
}
