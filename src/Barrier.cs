/*
 * Swings barrierSlider as the player passes through this trigger: entering rotates it to
 * startValue on its local x axis, and leaving rotates it to endValue.
 */
using UnityEngine;

public class Barrier : MonoBehaviour {

    [SerializeField]
    private GameObject barrierSlider;

    [SerializeField]
    private float startValue;

    [SerializeField]
    private float endValue;

    [SerializeField]
    [Range (1f, 10f)]
    private float timeTake;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    private void OnTriggerEnter (Collider other) {
        if (other.tag == "Player") {
            BarrierMovement (startValue);
        }
    }

    private void OnTriggerExit (Collider other) {
        if (other.tag == "Player") {
            BarrierMovement (endValue);
        }
    }

    /// <summary>
    /// iTween turns the local x angle linearly over timeTake seconds, which the Inspector limits to
    /// 1–10, and does not loop.
    /// </summary>
    private void BarrierMovement (float targetPos) {
        iTween.RotateTo (barrierSlider, iTween.Hash ("x", targetPos, "time", timeTake, "islocal", true, "easetype", "linear", "looptype", "none"));
    }
}
