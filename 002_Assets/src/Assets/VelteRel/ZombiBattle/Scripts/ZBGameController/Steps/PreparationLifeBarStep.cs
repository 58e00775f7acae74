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

        var i = 0;
        for (int e = 0; e < zombies.Length; e++)
        {
            if (zombies[e].Direction == ZBZombiDirection.Left)
            {
                _lifeView.LeftLife.ZombieHeadIconWidget.Parameter = new ZombieHeadIconWidgetArg(zombies[e].CharacterType);
                _lifeView.LeftLife.NicknameLabel.text = zombies[e].Name;
                _lifeView.LeftLife.Value = zombies[e].HP;
            }
            else
            {
                _lifeView.InitEnemys(zombies[e].CharacterType, zombies[e].Name, i, zombies[e].HP);
                i++;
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
