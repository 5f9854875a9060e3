/*
 * Holds a car controller and a wheel collider, and caches its own transform in Start; nothing runs
 * per frame.
 */
using UnityEngine;

public class DemoWheel : MonoBehaviour {

    public RCC_CarControllerV3 controllerV3;
    Transform wheels;
    public WheelCollider wheelCollider;

    // Use this for initialization
    void Start () {

        wheels = this.gameObject.transform;

	}
	

	void FixedUpdate () {
	}
}
