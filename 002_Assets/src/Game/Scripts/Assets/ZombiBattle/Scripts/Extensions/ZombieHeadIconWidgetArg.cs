/*
 * Stores the active and inactive icon sprite names for one character type, resolved through
 * ZombieIconsHelper. IconSpiteName returns one of the two by an active flag, which starts true and
 * is switched by Active and Deactive.
 */
using Assets.VelteRel.ZombiBattle.Scripts.Utils;
using com.VelteRel.Games.ZombiBattle;

public class ZombieHeadIconWidgetArg : IZombieHeadIconWidgetArg
{
	private string _iconSpriteNameActive;
	private string _iconSpriteNameDeactive;
	private bool _isActive = true;

    public ZombieHeadIconWidgetArg()
        : this(CharacterType.ZombieBoyTall)
    {
	}

	public ZombieHeadIconWidgetArg(CharacterType characterType)
	{
        SetNameSprite(characterType);
	}

    /// <summary>
    /// Replaces both names together, so a later call switches character without touching the active
    /// flag.
    /// </summary>
    public void SetNameSprite(CharacterType characterType)
    {
        _iconSpriteNameActive = ZombieIconsHelper.GetSpriteNameForCharacterIcon(characterType, true);
        _iconSpriteNameDeactive = ZombieIconsHelper.GetSpriteNameForCharacterIcon(characterType, false);
    }

	public virtual string IconSpiteName
	{
		get
		{
			// Reading the flag on each access means a Deactive call changes the returned name
			// immediately.
			return (_isActive)
				? _iconSpriteNameActive
				: _iconSpriteNameDeactive;
		}
	}

	public void Active()
	{
		_isActive = true;
	}

	public void Deactive()
	{
		_isActive = false;
	}

}
