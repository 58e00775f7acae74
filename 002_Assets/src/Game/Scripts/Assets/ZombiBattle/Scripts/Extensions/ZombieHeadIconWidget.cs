/*
 * MeZombieHeadIconWidgetArg follows ZombiesFactory.SelectedType and rebuilds its sprite names only
 * when its getter notices the selection has changed. ZombieHeadIconWidget marks its parameter
 * active on Start. Each Update it polls IconSpiteName and writes it to the sprite only when it
 * differs from the last name applied, so a selection change or an Active/Deactive call reaches the
 * UI on the next frame.
 */
using com.VelteRel.Games.ZombiBattle;
using Assets.VelteRel.ZombiBattle.Scripts.Utils;
using UnityEngine;

public class MeZombieHeadIconWidgetArg : ZombieHeadIconWidgetArg
{
    private CharacterType _prevCharacterType = default(CharacterType);

    /// <summary>
    /// Implicitly calls the base parameterless constructor, so the names start as ZombieBoyTall's.
    /// They change only once the getter sees a selected type different from default(CharacterType).
    /// </summary>
    public MeZombieHeadIconWidgetArg()
    {
    }

    public override string IconSpiteName
    {
        get
        {
            if (_prevCharacterType != ZombiesFactory.SelectedType)
            {
                SetNameSprite(ZombiesFactory.SelectedType);
                _prevCharacterType = ZombiesFactory.SelectedType;
            }
            return base.IconSpiteName;
        }
    }


}

public class ZombieHeadIconWidget : HasParameter
{
    public UISprite IconSprite;


    public IZombieHeadIconWidgetArg Parameter
    {
        get { return (IZombieHeadIconWidgetArg)base.Parameter; }
        set { base.Parameter = value; }
    }

    public void Active()
    {
        if (Parameter != null)
        {
            Parameter.Active();
        }
    }

    public void Deactive()
    {
        if (Parameter != null)
        {
            Parameter.Deactive();
        }
    }

    protected override void ReadParameter()
    {
        base.ReadParameter();
    }

    private void Start()
    {
        Active();
    }

    private void Update()
    {
        if (Parameter != null && _prevIconSpriteName != Parameter.IconSpiteName)
        {
            if (IconSprite)
            {
                IconSprite.spriteName = Parameter.IconSpiteName;
            }
            _prevIconSpriteName = Parameter.IconSpiteName;
        }
    }

    /// <summary>
    /// Starts null, so the first Update that has a parameter with a non-null name applies that
    /// name.
    /// </summary>
    private string _prevIconSpriteName;
}
