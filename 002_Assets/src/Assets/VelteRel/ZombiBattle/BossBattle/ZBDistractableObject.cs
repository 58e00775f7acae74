/*
 * Removes its own GameObject 0.2 seconds after its count of Bullet hits drops to exactly zero;
 * other collisions are only logged.
 */
using UnityEngine;

public class ZBDistractableObject : MonoBehaviour {

    public int NumberCollisionToBeDestroyd;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnCollisionEnter2D(Collision2D collision)
    {
        Debug.Log("collision.gameObject" + collision.gameObject);
        if (collision.gameObject.GetComponent<Bullet>() != null)
        {
            NumberCollisionToBeDestroyd--;
            // A count that starts at zero or below never equals zero here, so the object is never
            // removed.
            if (NumberCollisionToBeDestroyd == 0)
            {
                Invoke("Destroy",0.2f);
            }
        }
    }

    private void Destroy()
    {
        Destroy(gameObject);
    }
}
