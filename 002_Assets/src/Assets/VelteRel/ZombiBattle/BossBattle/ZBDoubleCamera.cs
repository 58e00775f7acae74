/*
 * Slides two cameras' viewports sideways once Show is called. Each frame it eases each viewport's
 * x toward a target set by IsLeftMain, then snaps it there and sets which camera object stays
 * active.
 */
using System;
using UnityEngine;

public class ZBDoubleCamera : MonoBehaviour
{
    public ZBCamera CameraLeft;
    public ZBCamera CameraRight;

    public bool IsLeftMain;

    private bool _isShow;
    private float _leftX;
    private float _rightX;

    // Use this for initialization
	void Start ()
	{
	    CameraRight.Camera.gameObject.SetActive(false);
	    // With IsLeftMain true, the left view ends at x 0 (full screen) and the right ends at x 1
	    // (off screen right). Otherwise the left ends at -1 and the right at 0.
	    _leftX = IsLeftMain ? 0 : -1;
	    _rightX = IsLeftMain ? 1 : 0;
	}

    public void Show()
    {
        _isShow = true;
    }

	// Update is called once per frame
	void Update ()
	{
	    if (_isShow)
	    {
	        if (Math.Abs(_leftX - CameraLeft.Camera.rect.x) > 0.001)
	        {
	            // Each frame covers 2·deltaTime of the remaining gap, so the view slows near the
	            // target until it is within 0.001 and snaps.
	            CameraLeft.Camera.rect = new Rect(Mathf.Lerp(CameraLeft.Camera.rect.x, _leftX, 2.0f * Time.deltaTime), 0, 1, 1);
	        }
	        else
	        {
                // Sliding stops only when both viewports have reached their targets.
                _isShow = Math.Abs(_rightX - CameraRight.Camera.rect.x) > 0.001;
	            CameraLeft.Camera.rect = new Rect(_leftX, 0, 1, 1);
	            CameraLeft.gameObject.SetActive(IsLeftMain);
	        }
            if (Math.Abs(_rightX - CameraRight.Camera.rect.x) > 0.001)
            {
                CameraRight.Camera.rect = new Rect(Mathf.Lerp(CameraRight.Camera.rect.x, _rightX, 2.0f * Time.deltaTime), 0, 1, 1);
            }
	        else
	        {
                _isShow = Math.Abs(_leftX - CameraLeft.Camera.rect.x) > 0.001;
	            CameraRight.Camera.rect = new Rect(_rightX, 0, 1, 1);
	            CameraRight.gameObject.SetActive(!IsLeftMain);
	        }
	    }
	    
	}

    public ZBCamera GetMainCamera()
    {
        return IsLeftMain ? CameraLeft : CameraRight;
    }
}
