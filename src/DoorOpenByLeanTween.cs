/*
 * Slides this object along its local Z axis with LeanTween: DoorOpen tweens it to ZAxisEndVal and
 * DoorClose tweens it back to ZAxisStartVal, both easing out exponentially.
 */
using UnityEngine;

public class DoorOpenByLeanTween : MonoBehaviour {

    private Transform door;

    [SerializeField]
    private float ZAxisStartVal;
    [SerializeField]
    private float ZAxisEndVal;
    [SerializeField]
    private float XAxisVal;

	// Use this for initialization
	void Start () 
    {
        door = GetComponent<Transform>();
	}
	
	// Update is called once per frame
	void Update () 
    {
        
	}

    public void DoorOpen()
    {
        // setSpeed(1.5f) makes the travel time depend on the distance at that speed rather than on
        // the 1f duration.
        LeanTween.moveLocalZ(this.gameObject, ZAxisEndVal, 1f).setSpeed(1.5f).setEase(LeanTweenType.easeOutExpo);
        
    }

    public void DoorClose()
    {
        LeanTween.moveLocalZ(this.gameObject, ZAxisStartVal, 1f).setSpeed(1.5f).setEase(LeanTweenType.easeOutExpo);
        
    }

}
