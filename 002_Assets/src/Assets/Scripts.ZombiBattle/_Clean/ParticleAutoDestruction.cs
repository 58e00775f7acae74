/*
 * Destroys its GameObject on the first frame when every ParticleSystem collected at Start from it
 * and its children is stopped; with none collected, the first Update destroys it.
 */
using UnityEngine;

public class ParticleAutoDestruction : MonoBehaviour
{

    ParticleSystem[] particleSystems;

    // Use this for initialization
    void Start()
    {
        particleSystems = GetComponentsInChildren<ParticleSystem>();
    }

    // Update is called once per frame
    void Update()
    {
        bool shouldDestroy = true;

        foreach (var system in particleSystems)
        {
            if (!system.isStopped)
                shouldDestroy = false;
        }

        if (shouldDestroy)
            Destroy(gameObject);
    }
}
