/*
 * Game step that fills the life bar display from the player list and finishes at once. The Left
 * zombie goes into the left life panel, and every other zombie becomes an enemy entry.
 */
using System;
using com.VelteRel.BattleServer.Model;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.LifeCicle.Steps;
using com.VelteRel.Games.ZombiBattle.Model;

public class PreparationLifeBarStep : GameStep
{
    private readonly ZBLifeView _lifeView;

    public PreparationLifeBarStep(IGameData gameData) : base(gameData)
    {       
        _lifeView = UnityEngine.Object.FindObjectOfType<ZBLifeView>();
    }

    public override void Start(SendEvent sendEvent)
    {
        Zombi[] zombies = ((Players)GameData.GetData<Players>()).ToArray<Zombi>();

        // Enemies get consecutive indexes in array order; for example, zombies [Right, Left,
        // Right] become enemies 0 and 1, while the Left one fills the left panel.
        var enemyIndex = 0;
        for (int i = 0; i < zombies.Length; i++)
        {
            if (zombies[i].Direction == ZBZombiDirection.Left)
            {
                _lifeView.LeftLife.ZombieHeadIconWidget.Parameter = new ZombieHeadIconWidgetArg(zombies[i].CharacterType);
                _lifeView.LeftLife.NicknameLabel.text = zombies[i].Name;
                _lifeView.LeftLife.Value = zombies[i].HP;
            }
            else
            {
                _lifeView.InitEnemys(zombies[i].CharacterType, zombies[i].Name, enemyIndex, zombies[i].HP);
                enemyIndex++;
            }
        }
        OnFinished();
    }

    public override void Update(float value = 0)
    {
    }

    public override string StepId
    {
        get { return "PreparationLifeBarStep"; }
    }
}
