/*
 * Counts mud pieces the roller touches: the first 19 tagged SmallMud are hidden and counted, and
 * any later contact reports the task complete to GameManager.
 */
using UnityEngine;

public class RoadRollerObjective : MonoBehaviour {
    int counter;
    // Use this for initialization
    void Start () {
        counter = 0;
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    private void OnTriggerEnter (Collider other) {
        if (other.gameObject.tag == "SmallMud") {
            if (counter < 19) {
                counter++;
                other.gameObject.SetActive (false);
            } else {
                Singleton<GameManager>.Instance.TaskComplete ();
            }
        }
    }
}
