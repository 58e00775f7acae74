/*
 * Moves the effect to a point at local depth -40, sets every system's start lifetime to the
 * cooldown, then plays only the first system.
 */
using UnityEngine;

public class ClockParticle : MonoBehaviour {
	public ParticleSystem[] pSys;
	Transform tr;
	Transform Tr {
		get {
			if (tr == null) tr = transform;
			return tr;
		}
	}

	public void Play (Vector3 pos, float CD) {
		Tr.position = pos;
		Tr.localPosition = new Vector3 (Tr.localPosition.x, Tr.localPosition.y, -40);
		for (int i = 0; i < pSys.Length; i ++) {
			pSys[i].startLifetime = CD;
		}
		pSys[0].Play();
	}
}
