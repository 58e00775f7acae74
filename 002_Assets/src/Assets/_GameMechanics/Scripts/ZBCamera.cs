/*
 * Drives an orthographic camera that follows a target, stays inside the map edges and eases its
 * zoom toward a goal size. Each frame, Update sizes CameraBorder to the visible area, moves the
 * working position _pos toward a flick point and then the Target, and passes _pos to
 * CheckPosition, which writes the clamped position to the transform. Zoom calls only set the goal
 * size and a callback. Update does the easing and fires the callback once the size is close
 * enough. The delayed variants store their arguments in fields and run later through Invoke.
 */
using System;
using UnityEngine;

public class ZBCamera : HasParameter
{
	public Camera Camera;
	public Transform Target;
	public ZBMap Map;

	public BoxCollider2D CameraBorder;
	public float ZoomSpeed = 0.05f;
	private float _orthographicSize;
	public float FocusSpeed = 7;
	public Vector2 FlickV2;
	private float _size;
	public float MaxOrthographicSize = 15;
	public float MinOrthographicSize = 7;
	private bool _stop;
	private Vector3 _pos;
	private float SwipeSpeed = 1;
	private Action _zoomCompletedCallback;
	private float _zoomOut = 1;
	private Transform _target;

	// Use this for initialization
	void Start ()
	{
		_orthographicSize = Camera.main.orthographicSize;
		_pos = transform.position;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// The width is the height times the screen aspect. Size 10 on a 1920x1080 screen gives
		// about 35.6 by 20 world units.
		CameraBorder.size = new Vector2(Camera.orthographicSize * 2 * ((float)Screen.width/(float)Screen.height), Camera.orthographicSize * 2);

		if(FlickV2 != Vector2.zero)
			_pos = Vector3.Lerp(transform.position, FlickV2, SwipeSpeed * Time.deltaTime);
		
		if(Target)
		{
			// Only this branch applies _pos to the transform. A flick with no Target changes _pos
			// but leaves the camera where it is.
			_pos = Vector3.Lerp(_pos, Target.transform.position, FocusSpeed * Time.deltaTime);
			CheckPosition();
		}
		
		// Easing stops once the size is within 0.05 of the goal, or once the current size is above
		// MaxOrthographicSize. In either case the else branch fires the pending callback.
		if(Math.Abs(Camera.orthographicSize - _orthographicSize) > 0.05f && Camera.orthographicSize <= MaxOrthographicSize)
		{
			Camera.orthographicSize = Mathf.Lerp(Camera.orthographicSize, _orthographicSize, ZoomSpeed * Time.deltaTime);
		}
		else
		{
			if (_zoomCompletedCallback != null)
			{
                Debug.Log("_zoomCompletedCallback = " + _zoomCompletedCallback);
				_zoomCompletedCallback();
				// Clearing the callback makes it fire only once per zoom.
				_zoomCompletedCallback = null;
			}
		}
	}

	/// <summary>
	/// Jumps straight to the target without easing, still clamped to the map.
	/// </summary>
	public void SetImediatli(Transform target)
	{
		_pos = target.transform.position;
		CheckPosition();
		transform.position = _pos;
	}
	
	public void ZoomOut(float zoomOut = 1, Action zoomCompletedCallback = null)
	{
		// Half the map width scaled by height over width lets the map width fill the screen. Width
		// 40 on a 16:9 screen gives 11.25, and zoomOut 2 halves that to 5.625.
		_orthographicSize = Math.Abs(Map.Width) * ((float)Screen.height/(float)Screen.width) / 2;
		_orthographicSize /= zoomOut;
		_zoomCompletedCallback = zoomCompletedCallback;
	}

	public void ZoomOut(int timeOut, float zoomOut = 1, Action zoomCompletedCallback = null)
	{
		_zoomOut = zoomOut;
		_zoomCompletedCallback = zoomCompletedCallback;
		// The delay is in seconds. A zoom call made before it ends replaces the stored callback.
		Invoke("InvokeZoomOut", timeOut);
	}

	private void InvokeZoomOut()
	{
		ZoomOut(_zoomOut, _zoomCompletedCallback);
	}

	public void ZoomIn(Action zoomCompletedCallback = null)
	{
		_orthographicSize = MinOrthographicSize;
		_zoomCompletedCallback = zoomCompletedCallback;
	}

	public void ZoomIn(int timeOut, Transform target, Action zoomCompletedCallback = null)
	{
		_target = target;
		_zoomCompletedCallback = zoomCompletedCallback;
		Invoke("InvokeZoomIn", timeOut);
	}

	private void InvokeZoomIn()
	{
		// The Target changes only when the delay ends.
		Target = _target;
		ZoomIn(_zoomCompletedCallback);
	}

	// проверка на края. Можно по другому. Не стал мудрить.
	private void CheckPosition()
	{
		// For each axis, _pos is kept if both view edges fit inside the map. A view past the left
		// or bottom edge is pinned there. Every other case pins to the right or top, including a
		// view wider than the map.
		if(_pos.x - CameraBorder.size.x/2 >= Map.Borders.Left.NearestEdge && _pos.x + CameraBorder.size.x/2 <= Map.Borders.Right.NearestEdge)
			transform.position = new Vector3(_pos.x, transform.position.y, transform.position.z);
		else if(_pos.x - CameraBorder.size.x/2 < Map.Borders.Left.NearestEdge)
			transform.position = new Vector3(Map.Borders.Left.NearestEdge + CameraBorder.size.x/2, transform.position.y, transform.position.z);
		else 
			transform.position = new Vector3(Map.Borders.Right.NearestEdge - CameraBorder.size.x/2, transform.position.y, transform.position.z);

		if(_pos.y - CameraBorder.size.y/2 >= Map.Borders.Bottom.NearestEdge && _pos.y + CameraBorder.size.y/2 <= Map.Borders.Top.NearestEdge)
			transform.position = new Vector3(transform.position.x, _pos.y, transform.position.z);
		else if(_pos.y - CameraBorder.size.y/2 <  Map.Borders.Bottom.NearestEdge)	
			transform.position = new Vector3(transform.position.x, Map.Borders.Bottom.NearestEdge + CameraBorder.size.y/2, transform.position.z);
		else
			transform.position = new Vector3(transform.position.x, Map.Borders.Top.NearestEdge - CameraBorder.size.y/2, transform.position.z);
	}
}
