/*
 * Describes one map entry by its scene name, its 1-based position and its game mode, and uses the
 * mode to choose which level manager's progress it checks and whose current index it sets before
 * loading the scene.
 */
using System;
using com.VelteRel;

public class MapWidgetArg : IMapWidgetArg
{
    public MapWidgetArg(string mapId, int index, GameMode mode)
    {
        Id = mapId;
        Index = index;
        gameMode = mode;
    }

    public string Id { get; private set; }
    public int Index { get; private set; }
    public GameMode gameMode { get; private set; }

    public bool Active { 
        get 
        {
            // A map counts as active once its index is at most the completed-level count: with
            // LevelsDone 3, index 3 is active and index 4 is not.
            if (gameMode == GameMode.PveStory)
            {
                return Index <= LevelsManagerSingle.LevelsDone;
            }
            else
            {
                return Index <= LevelsManager.LevelsDone;
            }
        }

    }

    public void Load()
    {
        // The PvE flag and current index are set before matching starts and the scene loads.
        if (gameMode == GameMode.PveStory)
        {
            Game.isPveGame = true;
            LevelsManagerSingle.currentIndex = Index;
        }
        else
        {
            Game.isPveGame = false;
            LevelsManager.currentIndex = Index;
        }
        Game.Matching.BattleTraining();
        UnityEngine.Application.LoadLevel(Id);

    }
}
