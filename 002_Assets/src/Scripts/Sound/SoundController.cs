/*
 * Plays game audio through one shared instance. Awake registers the instance, uses the main
 * camera's AudioSource for effects, adds a second AudioSource for background sound and loads every
 * clip under Resources/Sounds/GamePlay. Clips are found by matching their asset name to a gamesfx
 * enum name, so PlaySfx, PlayRandom and both PlayHitMaterial overloads all end in that lookup. On
 * a server outside AsynchronPvP mode the audio sources are never set up, and each play method
 * returns at once. In battle mode, Update plays a background clip every 30–60 real-time seconds.
 */
using System;
using System.Collections.Generic;
using Assets.VelteRel.ZombiBattle.Scripts.Server.Net;
using com.VelteRel;
using UnityEngine;
using Object = UnityEngine.Object;

public class SoundController : MonoBehaviour
{
    /// <summary>
    /// LoadSoundLibrary fills this list, and PlaySfx finds clips in it by name, so each asset name
    /// must equal a gamesfx member name.
    /// </summary>
    public List<AudioClip> lstSfx;
    /// <summary>
    /// Plays effects and looped tracks; Awake sets it to the main camera's AudioSource.
    /// </summary>
    public AudioSource sourceSFX;
    public static SoundController I { get; private set; }
    /// <summary>
    /// When true, background one-shots play on a random 30–60 s timer; when false, Start loops
    /// Circus_Dilemma and Update does nothing.
    /// </summary>
    public bool IsBattleMode =true ;
    private AudioSource _backgroundSFX;
    /// <summary>
    /// Deadline in Time.realtimeSinceStartup for the next background clip, so it is unaffected by
    /// time scale.
    /// </summary>
    private float _nextBackgroundTime;

    private void Awake()
    {
        if (I != null)
        {
            // Destroy(I) removes only the earlier component, not its GameObject; this instance
            // then takes over I.
            Destroy(I);
            Debug.LogError("There are two SoundController instances in the game. Should not be happening?");
        }


        I = this;
        // On a server outside AsynchronPvP the sources stay unset and no clips load; every play
        // method repeats this check so it never touches them.
        if (ZBGameController.Mode != GameMode.AsynchronPvP && NetServerInitialization.IsServer)
        {
            return;
        }

        sourceSFX = Camera.main.transform.audio;
        _backgroundSFX = transform.gameObject.AddComponent<AudioSource>();
        LoadSoundLibrary();

    }

    /// <summary>
    /// Needs no server check of its own, because PlaySfx returns early in that case.
    /// </summary>
    void Start()
    {
        _nextBackgroundTime = Time.realtimeSinceStartup + UnityEngine.Random.Range(30f, 60f);
        if (!IsBattleMode)
        {

            PlaySfx(gamesfx.Circus_Dilemma,true);
        }
        else
        {
            
            PlaySfx(gamesfx.Background);
        }
    }

    public void Update()
    {
        if (ZBGameController.Mode != GameMode.AsynchronPvP && NetServerInitialization.IsServer)
        {
            return;
        }

        if (!IsBattleMode)
        {
            return;
        }

        if (Time.realtimeSinceStartup > _nextBackgroundTime)
        {
            _nextBackgroundTime = Time.realtimeSinceStartup + UnityEngine.Random.Range(30f, 60f);
            var selectedBackground = gamesfx.Background;
            // Integer Range excludes the upper bound, so mode is 0, 1 or 2; 0 matches no case and
            // keeps Background, giving each of the three clips a one-in-three chance.
            var mode = UnityEngine.Random.Range(0, 3);
            switch (mode)
            {
                case 1:
                    selectedBackground = gamesfx.Background_2;
                    break;
                case 2:
                    selectedBackground = gamesfx.Background_3;
                    break;
            }
            PlaySfx(selectedBackground);
        }
    }

    public void AmbientChange()
    {
    }

    public void LoadSoundLibrary()
    {
        if (ZBGameController.Mode != GameMode.AsynchronPvP && NetServerInitialization.IsServer)
        {
            return;
        }

        foreach (var ac in Resources.LoadAll("Sounds/GamePlay/"))
            lstSfx.Add(ac as AudioClip);
    }

    public void PlaySfx(gamesfx sfx, bool isLooped = false)
    {
        if (ZBGameController.Mode != GameMode.AsynchronPvP && NetServerInitialization.IsServer)
        {
            return;
        }

        var ac = lstSfx.Find(ac1 => ac1.name == sfx.ToString());
        // Only Background goes to the separate source at volume 0.7, so it can overlap effects;
        // Background_2 and Background_3 play through sourceSFX like any effect.
        if (ac.name == gamesfx.Background.ToString())
        {
            _backgroundSFX.volume = 0.7f;
            _backgroundSFX.PlayOneShot(ac);
        }
        else if (isLooped)
        {
            // Replaces whatever clip sourceSFX held and repeats it until another looped clip is
            // set.
            sourceSFX.loop = true;
            sourceSFX.clip = ac;
            sourceSFX.Play();
        }
        else
            sourceSFX.PlayOneShot(ac);
    }
    public void PlayRandom(gamesfx sfx, int maxrand)
    {
        if (ZBGameController.Mode != GameMode.AsynchronPvP && NetServerInitialization.IsServer)
        {
            return;
        }

        if (maxrand > 3)
            Debug.LogError("maxrand in PlayRandom is not supposed to be greater than 3.");
        // Integer Range excludes maxrand, so the offset is 0 to maxrand-1; for example,
        // Hit_Metal_1 with 3 picks it or one of the next two enum values, so variants must be
        // consecutive in gamesfx. With 1 the offset is always 0.
        var randomnumber = UnityEngine.Random.Range(0, maxrand);
        var finalSfx = (int)sfx + randomnumber;
        PlaySfx((gamesfx)finalSfx);
    }

    public void PlayHitMaterial(Collision2D col, int weapon = 0)
    {
        if (ZBGameController.Mode != GameMode.AsynchronPvP && NetServerInitialization.IsServer)
        {
            return;
        }

        var colName = col.transform.name;
        // Order matters: a name containing "Wood" wins over any weapon, and any positive weapon
        // skips all later name checks; a weapon code outside 1–8 then plays nothing.
        if (colName.Contains("Wood"))
            PlayRandom(gamesfx.Wood_Box_Crack_1, 2);
        else if (weapon > 0)
        {
            if(weapon==1 || weapon==3)PlaySfx(gamesfx.wpn_Brick);
            else if(weapon==2)PlaySfx(gamesfx.wpn_Bottle);
            else if(weapon==4)PlaySfx(gamesfx.wpn_Axe);
            else if(weapon==5 || weapon==7 || weapon==8)PlaySfx(gamesfx.wpn_TNT);
            else if(weapon==6)PlaySfx(gamesfx.wpn_Other);
        }
        else if (colName.Contains("Barrel_Old"))
            PlayRandom(gamesfx.Wood_Box_Crack_1, 2);
        else if (colName.Contains("Tire"))
            PlaySfx(gamesfx.Hit_Wall);
        else if (colName.Contains("Monitor"))
            PlaySfx(gamesfx.Hit_Wall);
        else if (colName.Contains("Letter"))
            PlayRandom(gamesfx.Letter_Box_Crack_1, 1);
        else if (colName.Contains("Bullet"))
            PlayRandom(gamesfx.Hit_Zombie_1, 1);
        else if (colName.Contains("Pump_"))
            PlaySfx(gamesfx.Bounce);
        else if (colName.Contains("Metal") || colName.Contains("Barrel_Green") 
            || colName.Contains("Barrel_Red") || colName.Contains("Barrel_Rust") 
            || colName.Contains("Radiactive") || colName.Contains("SteelBalk")
            || colName.Contains("Mailbox"))
            PlayRandom(gamesfx.Hit_Metal_1, 3);
        else
            PlaySfx(gamesfx.Hit_Wall_1);
    }

    /// <summary>
    /// Follows the same rules as the Collision2D overload, for callers that hold only the collider
    /// name.
    /// </summary>
    public void PlayHitMaterial(string colliderName, int weapon = 0)
    {
        if (ZBGameController.Mode != GameMode.AsynchronPvP && NetServerInitialization.IsServer)
        {
            return;
        }

        var colName = colliderName;
        if (colName.Contains("Wood"))
            PlayRandom(gamesfx.Wood_Box_Crack_1, 2);
        else if (weapon > 0)
        {
            if(weapon==1 || weapon==3)PlaySfx(gamesfx.wpn_Brick);
            else if(weapon==2)PlaySfx(gamesfx.wpn_Bottle);
            else if(weapon==4)PlaySfx(gamesfx.wpn_Axe);
            else if(weapon==5 || weapon==7 || weapon==8)PlaySfx(gamesfx.wpn_TNT);
            else if(weapon==6)PlaySfx(gamesfx.wpn_Other);
        }
        else if (colName.Contains("Barrel_Old"))
            PlayRandom(gamesfx.Wood_Box_Crack_1, 2);
        else if (colName.Contains("Tire"))
            PlaySfx(gamesfx.Hit_Wall);
        else if (colName.Contains("Monitor"))
            PlaySfx(gamesfx.Hit_Wall);
        else if (colName.Contains("Letter"))
            PlayRandom(gamesfx.Letter_Box_Crack_1,1);
        else if (colName.Contains("Bullet"))
            PlayRandom(gamesfx.Hit_Zombie_1,1);
        else if (colName.Contains("Pump_"))
            PlaySfx(gamesfx.Bounce);
        else if (colName.Contains("Metal") || colName.Contains("Barrel_Green") 
            || colName.Contains("Barrel_Red") || colName.Contains("Barrel_Rust") || colName.Contains("Radiactive") 
            || colName.Contains("SteelBalk") || colName.Contains("Mailbox"))
            PlayRandom(gamesfx.Hit_Metal_1, 3);
        else
            PlaySfx(gamesfx.Hit_Wall_1);
    }
}
