/*
 * Plays the optional particle system when AutoStart is set, both on Awake and on each later
 * enable. Stop deactivates the whole object and stops the particles. Awake overwrites any
 * inspector-assigned RenderQueueModifier with the component found on the same object.
 */
using UnityEngine;

public class HourglassWaitingWidget : NGUIWindowWidget
{
	public IHourglassWaitingWidgetArg Parameter
    {
        get { return (IHourglassWaitingWidgetArg)base.Parameter; }
        set { base.Parameter = value; }
    }

    public ParticleSystem ParticleSystem;
    public ParticleSystem ParticleSystem1;

	public RenderQueueModifier RenderQueueModifier;

	public bool AutoStart;

	/// <summary>
	/// Unity runs Awake and then OnEnable on the first activation, so with AutoStart set, Play is
	/// called twice at that point.
	/// </summary>
	private void Awake()
    {
	    RenderQueueModifier = GetComponent<RenderQueueModifier>();

        if (AutoStart)
        {
            Play();
        }
	}

    private void OnEnable()
    {
        if (AutoStart)
        {
            Play();
        }
    }

    protected override void ReadParameter()
    {
        base.ReadParameter();
        
    }

    [ContextMenu("Stop")]
    public void Stop()
    {
        gameObject.SetActive(false);
        if (ParticleSystem)
        {
            ParticleSystem.Stop();
        }
    }

    [ContextMenu("Play")]
    public void Play()
    {
        if (ParticleSystem)
        {
            ParticleSystem.Play();
        }
    }

}
