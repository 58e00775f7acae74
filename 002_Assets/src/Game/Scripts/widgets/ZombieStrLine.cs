/*
 * Shows a strength bar above a zombie while the aim controller reports a drag. It listens to
 * AimController's drag events only while enabled and fades in on the first report. It then fills
 * the slider from each reported strength and fades out when the drag ends. While shown, Update
 * moves the bar to the zombie's "ClockPoint" child, projected from the main camera into the camera
 * for layer 5.
 */
using UnityEngine;

namespace com.VelteRel.Widgets
{
  public class ZombieStrLine : MonoBehaviour 
  {

    public UISprite m_sprite;
    public UISprite bg_sprite;
    public UISlider slider;

    private ZombiView _zombie;
    private bool isShow;

    void OnEnable()
    {
      AimController.OnDragEnabled += HandleOnDragEnabled;
      AimController.OnDragDisable += HandleOnDragDisable;
    }

    void OnDisable()
    {
      AimController.OnDragEnabled -= HandleOnDragEnabled;
      AimController.OnDragDisable -= HandleOnDragDisable;
    }

    void HandleOnDragEnabled (ZombiView zombie, float str, bool isShows)
    {
      // Reports with a strength of exactly 20 are ignored entirely.
      if (str != 20) 
      {
        // The zombie is captured only when the bar becomes visible, so later reports in the same
        // drag keep the first zombie.
        if(!isShow)
        {
          _zombie = zombie;
          Show();
        }
        SliderWork(str, isShows);
      }
    }

    void HandleOnDragDisable ()
    {
      Hide ();
    }

    void SliderWork(float str, bool isShows)
    {
          if(isShows)
          {
            // Strength is clamped to ±25 and used as a magnitude: -10 gives 0.4 and 40 gives 1.
            str = Mathf.Clamp(str, -25, 25);
            slider.value = Mathf.Abs(str / 25);
          }
          else
          {
            slider.value = 0;
          }
    }
    
    void Show()
    {
      TweenAlpha.Begin(m_sprite.gameObject, Time.deltaTime * 5, 1);
      TweenAlpha.Begin(bg_sprite.gameObject, Time.deltaTime * 5, 1);
      isShow = true;
    }

    void Hide()
    {
      // Fade time scales with frame time, and fading out takes six times longer than fading in. At
      // 0.02 s frames, that is 0.1 s in and 0.6 s out.
      TweenAlpha.Begin(m_sprite.gameObject, Time.deltaTime * 30, 0);
      TweenAlpha.Begin(bg_sprite.gameObject, Time.deltaTime * 30, 0);
      isShow = false;

    }

    void Start ()
    {
      isShow = false;
    }
    
    void Update () 
  {
    if(isShow)
    {
      var clockScreenPos = (Vector2)Camera.main.WorldToScreenPoint(_zombie.transform.FindChild("ClockPoint").transform.position);
      transform.position = NGUITools.FindCameraForLayer(5).ScreenToWorldPoint(clockScreenPos);
    }
    }
  }
}
