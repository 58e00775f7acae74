/*
 * Holds a zombie at a teleport point and fades it in or out with an effect. SetZombie parents the
 * zombie here, plays the effect, tweens its Transparency from 0 to 1 over one second and then runs
 * the callback. Clear detaches the zombie and tweens Transparency from 1 to 0, dropping the
 * reference at the end. CheckEffect creates the effect animator lazily and reuses it for both
 * calls.
 */
using System;
using com.VelteRel.Games.ZombiBattle;
using Holoville.HOTween;
using Holoville.HOTween.Core;
using UnityEngine;

public class TeleportView : MonoBehaviour
{
    public string Id;

    public ZombiView Zombi;

    public GameObject EffectPrefab;

    private Animator _effect;

    private Tweener _tweener;

    /// <summary>
    /// Fails at load when no effect prefab is assigned, since CheckEffect instantiates it.
    /// </summary>
    private void Awake()
    {
        if (!EffectPrefab)
        {
            throw new ArgumentNullException("EffectPrefab");
        }
    }

    /// <summary>
    /// Attaches the zombie with no fade, effect or sound.
    /// </summary>
    public void Init(ZombiView zombie)
    {
        Zombi = zombie;
        if (Zombi)
        {
            SetChild(Zombi.transform);
        }
    }


	public void SetZombie(ZombiView zombie, Action callback = null)
	{
		Zombi = zombie;
		if(Zombi)
		{
			SetChild(Zombi.transform);
			Zombi.Transparency = 0.0f;
			
			CheckEffect();
			if(_effect)
			{
				_effect.Play("zombieteleport");
			}
			else
			{
				Debug.LogWarning("<Teleport> - Effect was not found!!");
			}
					
			// A linear one-second tween on the zombie's Transparency property; the tweener is
			// killed on completion, before the callback runs.
			_tweener = HOTween.To(Zombi, 1f, new TweenParms()
				.Prop("Transparency", 1)
				.Ease(EaseType.Linear)
				.OnComplete(() =>
				            {
					HOTween.Kill(_tweener);
					if(callback != null)
						callback();
				}));
			SoundController.I.PlaySfx(gamesfx.Teleport);
		}
	}

    /// <summary>
    /// Snaps the child onto this point. A Left-facing zombie keeps unit scale and identity
    /// rotation; any other direction is mirrored with scale -1 and a world rotation of (0, 180,
    /// 180). Without a parameter, only the scale is reset.
    /// </summary>
    private void SetChild(Transform child)
    {
        child.parent = transform;
        child.localPosition = Vector3.zero;
        if (Zombi && Zombi.Parameter != null)
        {
            if (Zombi.Parameter.Direction == ZBZombiDirection.Left)
            {
                child.localScale = Vector3.one;
                child.localRotation = Quaternion.identity;
            }
            else
            {
                child.localScale = Vector3.one * -1;
                child.rotation = Quaternion.Euler(0, 180, 180);
            }
        }
        else
        {
            child.localScale = Vector3.one;
        }
    }

    public void Clear(Action callback)
    {
        if (Zombi)
        {
            Zombi.transform.parent = null;
            Zombi.Transparency = 1.0f;

            CheckEffect();
            if (_effect)
            {
                _effect.Play("zombieteleport");
            }


            _tweener = HOTween.To(Zombi, 1f, new TweenParms()
                .Prop("Transparency", 0)
                .Ease(EaseType.Linear)
                .OnComplete(() =>
                            {
                    HOTween.Kill(_tweener);
                    // Cleared only after the fade ends, so the zombie stays referenced while it
                    // fades out.
                    Zombi = null;
                    if (callback != null)
                        callback();
                }));
        }
    }

    /// <summary>
    /// Creates the effect once. If the instance has no Animator, _effect stays null and the next
    /// call instantiates the prefab again.
    /// </summary>
    private void CheckEffect()
    {
        if (!_effect)
        {
            GameObject go = Instantiate(EffectPrefab) as GameObject;
            if (go && go.GetComponent<Animator>())
            {
                _effect = go.GetComponent<Animator>();
                go.transform.parent = transform;
                // The effect sits 4 units above and 1 unit in front of the point, at 1.5 times
                // scale.
                go.transform.localPosition = new Vector3(0,4,-1);
                go.transform.localScale = new Vector3(1.5f,1.5f,1.5f);
                go.transform.localRotation = Quaternion.identity;
            }
            else
            {
                var isNotNull = go != null;
                var hasComponent = isNotNull && go.GetComponent<Animator>() != null;
                Debug.LogWarning("<Teleport> - Can't create effect (" + isNotNull + ") || Animator was not found " +
                                 hasComponent);
            }
        }
    }

    #region intefeted

    //mono
    private void Start()
    {
    }

    private void Update()
    {
    }

    #endregion
}
