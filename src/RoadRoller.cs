/*
 * Spins the roller drum around its local Y axis each frame at ten times the car controller's speed
 * in degrees per second. The direction is negated while MobileButton.isReverse is set. For
 * example, a speed of 5 turns it 50 degrees per second.
 */
using UnityEngine;

public class RoadRoller : MonoBehaviour {

    [SerializeField] private RCC_CarControllerV3 rccController;
    [SerializeField] private GameObject rollerWheelObject;

    public bool isWheelRotate = false;
    public float smooth = 2.0F;


    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

        if (MobileButton.isReverse) {
            rollerWheelObject.transform.Rotate(0, -rccController.speed * 10f * Time.deltaTime, 0);
        } else {
            rollerWheelObject.transform.Rotate(0, rccController.speed * 10f * Time.deltaTime, 0);
        }
    }
}
