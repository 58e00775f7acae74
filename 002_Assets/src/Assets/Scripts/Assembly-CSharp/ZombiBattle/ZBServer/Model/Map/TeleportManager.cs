/*
 * Keeps a scene-wide singleton that numbers the teleport views, moves zombies between teleports by
 * Id and picks random teleports by tag. Awake must run before the other methods, because it builds
 * the tag-to-object table and the last-used index table that GetRandomTeleportForByTag reads.
 * Teleport empties the zombie's current teleport first and places the zombie on the target only in
 * the callback passed to Clear.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class TeleportManager : MonoBehaviour
{
    public static TeleportManager I { get; private set; }

    public const string TAG_LEFT_TELEPORT = "left_zombie_teleport";
    public const string TAG_RIGHT_TELEPORT = "right_zombie_teleport";

    public List<TeleportView> Teleports;
    public List<ZombiView> Zombies;

    public TeleportView StartTeleportLeft;
    public TeleportView StartTeleportRight;
    public TeleportView StartTeleportRight2;

    private Dictionary<string, int> _lastIndex;
    private Dictionary<string, GameObject[]> _teleports;

    private void Awake()
    {
        I = this;

        if (Teleports.Count == 0)
            throw new Exception("Teleports is not set");

        for (int i = 0; i < Teleports.Count; i++)
        {
            // An Id is the tag plus a one-based position, so the third entry tagged
            // left_zombie_teleport becomes "left_zombie_teleport_3".
            Teleports[i].Id = Teleports[i].tag + "_" + (i + 1);
        }
        
        if (!StartTeleportLeft)
            throw new ArgumentNullException("StartTeleportLeft");
        if (!StartTeleportRight)
            throw new ArgumentNullException("StartTeleportRight");
        
        var leftTeleports  = GameObject.FindGameObjectsWithTag(TAG_LEFT_TELEPORT);
        var rightTeleports = GameObject.FindGameObjectsWithTag(TAG_RIGHT_TELEPORT);


        // These loops run after the Teleports loop, so an object found by tag takes its Id from
        // its position in the found array.
        for (int i = 0; i < leftTeleports.Length; i++)
            leftTeleports[i].GetComponent<TeleportView>().Id = leftTeleports[i].tag + "_" + (i + 1);

        for (int i = 0; i < rightTeleports.Length; i++)
            rightTeleports[i].GetComponent<TeleportView>().Id = rightTeleports[i].tag + "_" + (i + 1);

        _teleports = new Dictionary<string, GameObject[]>()
        {
            {TAG_LEFT_TELEPORT, leftTeleports},
            {TAG_RIGHT_TELEPORT, rightTeleports}
        };

        // Seeds each tag's last index with the start teleport's position, or -1 if that object is
        // not among the tagged ones.
        _lastIndex = new Dictionary<string, int>()
        {
            {
                TAG_LEFT_TELEPORT,
                Array.IndexOf(_teleports[TAG_LEFT_TELEPORT], StartTeleportLeft.gameObject)
            },
            {
                TAG_RIGHT_TELEPORT,
                Array.IndexOf(_teleports[TAG_RIGHT_TELEPORT], StartTeleportRight.gameObject)
            }
        };
    }

    public void Teleport(string zombieId, string teleportId)
    {
        var zombie = Zombies.Find(c => c.Parameter.ID == zombieId);
        // Finds the teleport that currently holds this zombie.
        var from = Teleports.Find(c=>c.Zombi && c.Zombi.Parameter != null && c.Zombi.Parameter.ID == zombieId);
        var to = Teleports.Find(c => c.Id == teleportId);

        // Nothing is placed if the zombie Id or the teleport Id has no match.
        if(from)
            from.Clear(() =>
            {
                if (zombie && to)
                {
                    to.SetZombie(zombie);
                }
            });
		else if (zombie && to)
        {
            to.SetZombie(zombie);
        }
    }

    public TeleportView GetRandomTeleportForByTag(string teleportTag)
    {
        if (_teleports.ContainsKey(teleportTag))
        {
            var teleports = _teleports[teleportTag];
            if (teleports.Length > 0)
            {
                int index = UnityEngine.Random.Range(0, teleports.Length);

                Debug.Log("1.GetRandomTeleportForByTag tag = " + teleportTag + " index = " + index + " _lastIndex.ContainsKey(tag) = " + _lastIndex.ContainsKey(teleportTag));

                if (_lastIndex.ContainsKey(teleportTag))
                {
                    var lastIndex = _lastIndex[teleportTag];

					// A repeat of the last index is moved. With 3 teleports and a last index of 2,
					// a draw of 2 becomes 1. With one teleport it stays 0.
					if (lastIndex == index) {
						if (lastIndex + 1 < teleports.Length)
							index = lastIndex + 1;
						else if (lastIndex - 1 >= 0)
							index = lastIndex - 1;
						else
							index = 0;
					}

                    _lastIndex[teleportTag] = index;
                }

                var teleport = teleports[index].GetComponent<TeleportView>();

                // The new index is already stored even when the chosen teleport is occupied, and
                // the caller gets null.
                if (teleport.Zombi != null) return null;

                return teleport;
            }
        }

        return null;
    }
}
