using UnityEngine;

public class ZBMapBorders : MonoBehaviour
{
    public ZBMapBorder Top;
    public ZBMapBorder Bottom;
    public ZBMapBorder Left;
    public ZBMapBorder Right;

    // Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
