/*
 * An invisible end-of-level trigger: the first Player-tagged collider to enter stops play and sets
 * LevelHandler to LEVEL_WIN, and b_EnterTriger keeps later entries from firing again.
 */
using UnityEngine;

public class NextLevel : MonoBehaviour {
	private bool b_EnterTriger;
	// Use this for initialization
	void Start () {
		GetComponent<MeshRenderer> ().enabled = false;
	}

	void OnTriggerEnter(Collider col) {
		if (col.tag == "Player") {
			if (b_EnterTriger == false) {
				GameParameter.instace.isPlaying = false;
				b_EnterTriger = true;
				LevelHandler.instace.en_LevelHandlerState = enumLevelHandlerState.LEVEL_WIN;
			}
		}
	}
}
