using UnityEngine;

// Anything thrown in a battle.
public class Bullet : MonoBehaviour
{
}
