/*
 * Switches between three sets of GameObjects, starting with the first, then reapplies SetupLayer
 * sorting to renderers that just became active.
 */
using UnityEngine;

public class ZBZombieState : MonoBehaviour {

	public GameObject[] firststate;
	public GameObject[] secondstate;
	public GameObject[] thirdstate;

	void Start () {
		ChangeState(1);
	}

	public void ChangeState(int state){
		// The length of firststate indexes all three arrays.
		int length =  firststate.Length;
		for(int i = 0; i < length;i++){
			firststate[i].SetActive(state == 1);
			secondstate[i].SetActive(state == 2);
			thirdstate[i].SetActive(state == 3);
			GetComponent<SetupLayer>().Start();
			}
	}

	void Update () {
	}
}
