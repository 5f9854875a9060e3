/*
 * Turns press and release events from UI buttons into shared flags on the GameManager singleton.
 * ExcavatorControls reads those flags every frame to move a part. Each of the four parts (main
 * body, upper arm, middle arm, hand arm) has a Max pair and a Min pair of handlers. A flag stays
 * true from mouse-down until the matching mouse-up.
 */
using UnityEngine;

public class ExcavatorButtonEvent : MonoBehaviour {


	public ExcavatorButtonEvent() {
	}

    [HideInInspector]
	void Start () {
        
	}

	// Update is called once per frame
	void Update () {
        
    }

    /// <summary>
    /// If the mouse-up event never arrives, the flag stays true. The part then keeps moving until
    /// ExcavatorControls' angle check stops it at its limit. When a Max flag and a Min flag are
    /// both true, ExcavatorControls acts on Max only.
    /// </summary>
    public void MainBodyMaxOnMouseDown() {
       Singleton<GameManager>.Instance.mainBodyMax = true;

    } public void MainBodyMaxOnMouseUp() {
        Singleton<GameManager>.Instance.mainBodyMax = false;
    }
    public void MainBodyMinOnMouseDown() {
        Singleton<GameManager>.Instance.mainBodyMin = true;
    }
    public void MainBodyMinOnMouseUp() {
        Singleton<GameManager>.Instance.mainBodyMin = false;
    }

    public void UpperArmMaxOnMouseDown() {
        Singleton<GameManager>.Instance.upperArmMax = true;
    }
    public void UpperArmMaxOnMouseUp() {
        Singleton<GameManager>.Instance.upperArmMax = false;
    }
    public void UpperArmMinOnMouseDown() {
        Singleton<GameManager>.Instance.upperArmMin = true;
    }
    public void UpperArmMinOnMouseUp() {
        Singleton<GameManager>.Instance.upperArmMin = false;
    }

    public void MiddleArmMaxOnMouseDown() {
        Singleton<GameManager>.Instance.middleArmMax = true;
    }
    public void MiddleArmMaxOnMouseUp() {
        Singleton<GameManager>.Instance.middleArmMax = false;
    }
    public void MiddleArmMinOnMouseDown() {
        Singleton<GameManager>.Instance.middleArmMin = true;
    }
    public void MiddleArmMinOnMouseUp() {
        Singleton<GameManager>.Instance.middleArmMin = false;
    }

    public void HandArmMaxOnMouseDown() {
        Singleton<GameManager>.Instance.handArmMax = true;
    }
    public void HandArmMaxOnMouseUp() {
        Singleton<GameManager>.Instance.handArmMax = false;
    }
    public void HandArmMinOnMouseDown() {
        Singleton<GameManager>.Instance.handArmMin = true;
    }
    public void HandArmMinOnMouseUp() {
        Singleton<GameManager>.Instance.handArmMin = false;
    }
}
