using UnityEngine;

public class BulletDestroer : MonoBehaviour {
    public Transform copleff;

    // Use this for initialization
    void Start () {

    }

    void OnCollisionEnter2D( Collision2D col )
    {
        if (col.collider.tag == "prop")
        {
            col.gameObject.SetActive(false);
        }

        Instantiate( copleff, transform.position, transform.rotation );
        Destroy( gameObject );
    }

    // Update is called once per frame
    void Update () {
	
	}
}
