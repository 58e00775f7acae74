/*
 * Keeps a player's battle session in Unity PlayerPrefs so the client can get back into a running
 * battle after a restart. Every method reads or writes PlayerPrefs directly and calls Save after
 * each write, so the lazily created single instance holds no state of its own.
 * CanLoginToBattleServer checks the stored start stamp and time-to-end against the current Unix
 * time, and wipes every session key once that window has passed. GoToBattle then either rejoins
 * with the stored battle id, host, port and map, or returns to the Main scene when the saved
 * nickname no longer matches the signed-in account.
 */
using System;
using UnityEngine;

public class SessionData
{
    #region Constats

    // save
    public const string BATTLE_ID = "BattleId";
    public const string HOST = "Host";
    public const string PORT = "Port";
    public const string MAP = "Map";
    public const string BATTLE_IS_STARTED = "BattleIsStarted";
    public const string TIME_WHEN_BATTLE_WAS_STARTED = "TimeWhenBattleWasStarted";
    public const string TIME_TO_END_OF_THE_BATTLE = "TimeToEndOfTheBattle";
    public const string IS_RECONNECT = "IsReconnect";
    public const string PLAYER_DATA = "PlayerData";
    public const string PLAYER_ID = "PlayerID";

    //temp
    private const string PLAYER_NICK_NAME = "PlayerNickName";
    #endregion
    
    //Player data.
    private static SessionData Instance;

    /// <summary>
    /// Gets the get instance.
    /// </summary>
    /// <value>The get instance.</value>
    public static SessionData GetInstance
    {
        get
        {
            // The instance is created on first access and reused after that; it carries no fields,
            // so every instance sees the same PlayerPrefs data.
            if (Instance == null)
            {
                Instance = new SessionData();
            }
            return Instance;
        }
    }

    #region save player data
    public void SavePlayerID()
    {
        // The nickname is stored next to the identity so GoToBattle can later tell whether the
        // same account is still signed in.
        PlayerPrefs.SetString(PLAYER_ID, Game.Account.Data.Identity);
        PlayerPrefs.SetString(PLAYER_NICK_NAME, Game.Account.Data.Nickname);
        // Save flushes the prefs to disk at once instead of waiting for the application to quit.
        PlayerPrefs.Save();
    }

    public void SavePlayerData(string data)
    {
        PlayerPrefs.SetString(PLAYER_DATA, data);
        PlayerPrefs.Save();
    }

    public string GetPlayerData()
    {
        // Returns an empty string, not null, when nothing was saved.
        return PlayerPrefs.GetString(PLAYER_DATA);
    }
    
    #endregion

    #region manage state of connection with server
    #region save/get battle state

    /// <summary>
    /// Writes the status under whatever key it is given. It also restamps
    /// TIME_WHEN_BATTLE_WAS_STARTED every time, whatever the key, so each call resets the start
    /// used by CanLoginToBattleServer. GetBattleStatus expects the value under BATTLE_IS_STARTED to
    /// be "true" or "false".
    /// </summary>
    public void SaveBattleStatus(string key, string status)
    {
        PlayerPrefs.SetString(key, status);
        // Current Unix time in whole seconds, truncated to int.
        PlayerPrefs.SetInt(TIME_WHEN_BATTLE_WAS_STARTED, (int)DateTime.UtcNow.Subtract(new DateTime(1970, 1, 1)).TotalSeconds);
        PlayerPrefs.Save();
    }
    #endregion

    #region save/get is reconnect info
    public void SaveIsReconnectStatus()
    {
        // A reconnect is only marked while a battle is flagged as started; otherwise any earlier
        // IS_RECONNECT value is left untouched.
        if (GetBattleStatus())
        {
            PlayerPrefs.SetString(IS_RECONNECT, "true");
            PlayerPrefs.Save();
        }
    }

    #endregion

    #region save/get is battle starte
    public bool GetBattleStatus()
    {
        // A missing key reads as empty and is treated as "false". Any other text that
        // Boolean.Parse rejects (anything but true or false, ignoring case and surrounding spaces)
        // throws FormatException.
        var battleStatus = string.IsNullOrEmpty(PlayerPrefs.GetString(BATTLE_IS_STARTED)) ? "false" : PlayerPrefs.GetString(BATTLE_IS_STARTED);

        return Boolean.Parse(battleStatus);
    }
    #endregion

    #region check if user can make relogin to battle
    public bool CanLoginToBattleServer()
    {
        var _battleTimeLife = 270;

        var timeNow = (int)DateTime.UtcNow.Subtract(new DateTime(1970, 1, 1)).TotalSeconds;

        // Effective start = saved stamp + 270 - time to end, so login is allowed while now - stamp
        // < 2 × time to end - 270. Example: stamp 1000 and time to end 200 give a start of 1070.
        // At now 1200, gameTime is 130 < 200, so login is allowed; at 1300 it is 230, so it is
        // refused. With nothing saved both reads are 0, the start becomes 270, and the result is
        // false.
        var timeWhenBattleWasStarted = PlayerPrefs.GetInt(TIME_WHEN_BATTLE_WAS_STARTED) + _battleTimeLife - GetBattleTimeToEnd();
        var gameTime = timeNow - timeWhenBattleWasStarted;

        var canLogin = gameTime < GetBattleTimeToEnd();

        if (!canLogin)
        {
            // A refused login also clears every session key, so a false result cannot be retried
            // from stored data.
            DeleteSessionData();
        }

        return canLogin;
    }
    #endregion
    
    #region save/get  isReconnect flag
    public bool IsReconnect()
    {
        // Same parsing rule as GetBattleStatus: missing means false, and unparsable text throws.
        var battleIsStarted = string.IsNullOrEmpty(PlayerPrefs.GetString(IS_RECONNECT)) ? "false" : PlayerPrefs.GetString(IS_RECONNECT);

        return Boolean.Parse(battleIsStarted);
    }
    #endregion
    
    #region save/get time to end of battle
    public void SaveBattleTimeToEnd(int time)
    {
        PlayerPrefs.SetInt(TIME_TO_END_OF_THE_BATTLE, time);
        PlayerPrefs.Save();
    }
    private int GetBattleTimeToEnd()
    {
        // Returns 0 when no time was ever saved.
        return PlayerPrefs.GetInt(TIME_TO_END_OF_THE_BATTLE);
    }
    #endregion
    #endregion

    #region other methods

    /// <summary>
    /// Deletes the session data.
    /// </summary>
    public void DeleteSessionData()
    {
        // Removes every key this class names, including player data, identity and nickname, then
        // saves once at the end.
        PlayerPrefs.DeleteKey(BATTLE_ID);
        PlayerPrefs.DeleteKey(HOST);
        PlayerPrefs.DeleteKey(PORT);
        PlayerPrefs.DeleteKey(MAP);
        PlayerPrefs.DeleteKey(BATTLE_IS_STARTED);
        PlayerPrefs.DeleteKey(TIME_TO_END_OF_THE_BATTLE);
        PlayerPrefs.DeleteKey(TIME_WHEN_BATTLE_WAS_STARTED);
        PlayerPrefs.DeleteKey(IS_RECONNECT);
        PlayerPrefs.DeleteKey(PLAYER_DATA);
        PlayerPrefs.DeleteKey(PLAYER_ID);
        PlayerPrefs.DeleteKey(PLAYER_NICK_NAME);

        PlayerPrefs.Save();
    }

    /// <summary>
    /// Goes to battle.
    /// </summary>
    public void GoToBattle()
    {
        // A different signed-in nickname means the saved session belongs to another account. The
        // client then loads Main as a non-PvE game instead of rejoining.
        if (Game.Account.Data.Nickname != PlayerPrefs.GetString(PLAYER_NICK_NAME))
        {
            Game.isPveGame = false;
            Application.LoadLevel("Main");
        }
        else
        {
            // GetString yields empty strings and GetInt yields 0 for missing keys, so calling this
            // without stored session data passes those values on.
            com.VelteRel.BattleServer.BCManager.Init(PlayerPrefs.GetString(BATTLE_ID), PlayerPrefs.GetString(HOST), PlayerPrefs.GetInt(PORT));
            Application.LoadLevel(PlayerPrefs.GetString(MAP));
        }
    }

    #endregion
}
