/*
 * Makes this object draggable with the mouse: a press on its collider sets _isDragged, Update then
 * moves the object to the cursor's world position every frame, and release clears the flag and
 * hides the SpriteRenderer found on it or its children.
 */
using UnityEngine;


public class HandsPosition : MonoBehaviour {

	public LineRenderer snivelLine;
	private Ray2D _snivelToProjectileRay;
	public float SniveltoBulletTime;

	public BulletZombi CurrentBulletZ;

	private bool _isDragged;

	private void SnivelLineSet()
	{
		snivelLine.SetPosition(0, snivelLine.transform.position);
	}
    void OnMouseDown()
    {
        _isDragged = true;

    }

    void Drag()
    {
        Vector3 newPosition = UnityEngine.Camera.main.ScreenToWorldPoint(UnityEngine.Input.mousePosition);
        // Keeps the object's own depth so only x and y follow the cursor.
        newPosition.z = transform.position.z;
        transform.position = newPosition;
    }

    void OnMouseUp()
    {
        _isDragged = false;
        this.GetComponentInChildren<SpriteRenderer>().renderer.enabled = false;
    }
	
	void LineRendererUpdate()
	{
        Vector2 rayDirection = (Vector2)(transform.position - snivelLine.transform.position);
		_snivelToProjectileRay.direction = rayDirection;

		// The line's end sits along the ray at the distance between the line's transform and this
		// object, pinned to depth -12.
		Vector3 position = _snivelToProjectileRay.GetPoint(rayDirection.magnitude);
		position.z = -12f;

        snivelLine.SetPosition(1, position);
        snivelLine.SetPosition(0, snivelLine.transform.position);
	}

	// Update is called once per frame
	void Update () 
	{
		if (_isDragged)
			Drag ();
	}

	public void SwitchOn()
	{


	}

	public void SwitchEnable(bool value)
	{

	}

	public void SnivelToBullet(BulletZombi bz, float time)
	{

	}
}
