/*
 * Moves the excavator's body and arms each frame while the matching GameManager flags are set.
 * Each part is turned a small step per frame until its local Euler angle leaves an allowed window.
 * The file also shows or hides the crane control panel by scaling it, and briefly shows a dust
 * effect. The per-frame step comes from RotationMethod, whose clamped rate and speed factor
 * together set degrees per second.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExcavatorControls : MonoBehaviour {

    [SerializeField] private GameObject mainBodyObject;
    [SerializeField] private GameObject upperArmObject;
    [SerializeField] private GameObject middleArmObject;
    [SerializeField] private GameObject handArmObject;
    [SerializeField] private GameObject craneControls;
    [SerializeField] private GameObject dustParticles;

    const string X_Axis = "X";
    const string Y_Axis = "Y";
    const string Z_Axis = "Z";

    const string addRotations = "addRotation";
    const string minRotations = "minRotation";

    /// <summary>
    /// Multiplied by Time.deltaTime before clamping. That product is a small fraction, so it ends
    /// up below the clamp's lower bound in RotationMethod.
    /// </summary>
    private float rotationSpeed = 1.0f;

    const float mainBodyMaxValue = 90f;
    const float mainBodyMinValue = -90f;
    const float upperArmMaxValue = 90f;
    const float upperArmMinValue = -90f;
    const float middleArmMaxValue = 90f;
    const float middleArmMinValue = -90f;
    const float handArmMaxValue = 90f;
    const float handArmMinValue = -90f;

    void Start () {
        // Scale 0 collapses the crane controls; StoneAreaPoint scales them back to 1 in its own
        // Start and to 0 again when its task ends.
        SetTheCraneControls(0.0f);
    }

	void Update () {

        // localEulerAngles are read in the range 0 to 360, so the window is written with two
        // ranges. Max turns +Z at 90 degrees per second while z is below 89 or above 260. Min
        // turns -Z at 270 × 0.4 = 108 degrees per second while z is below 91 or above 270. The
        // body therefore settles between about 270 (-90) and 89. The check reads the angle before
        // the step, so the final frame can carry a part a few degrees past its bound.
        if (Singleton<GameManager>.Instance.mainBodyMax) {
            float currentValue = mainBodyObject.transform.localEulerAngles.z;
            print("Rotation = " + mainBodyObject.transform.localEulerAngles.z);
            if (89 > currentValue || 260 < currentValue) {
                RotationMethod(mainBodyObject, Z_Axis, addRotations, mainBodyMaxValue, 270.0f, 1.0f);
            }
        } else if (Singleton<GameManager>.Instance.mainBodyMin) {

            float currentValue = mainBodyObject.transform.localEulerAngles.z;
            print("Rotation = " + mainBodyObject.transform.localEulerAngles.z);
            if (91 > currentValue || 270 < currentValue) {
                RotationMethod(mainBodyObject, Z_Axis, minRotations, 270.0f, 90.0f, 0.4f);
            }
        }
        // Upper arm: Max turns +Y at 24 degrees per second until y reaches 34; Min turns -Y at 270
        // × 0.1 = 27 degrees per second until y drops to 332 or below. Middle arm below uses 35
        // and 27 degrees per second, with stops at 38 and 272.
        if(Singleton<GameManager>.Instance.upperArmMax) {
            var currentValue = upperArmObject.transform.localEulerAngles.y;
            print("currentValue = " + currentValue);
            if (34 > currentValue || 180 < currentValue) {
                RotationMethod(upperArmObject, Y_Axis, addRotations, 24.0f, -24.0f, 1.0f);
            }
        } else if (Singleton<GameManager>.Instance.upperArmMin) {
            var currentValue = upperArmObject.transform.localEulerAngles.y;
            print("currentValue = " + currentValue);
            if (332 < currentValue || 180 > currentValue) {
                RotationMethod(upperArmObject, Y_Axis, minRotations, 270.0f, 90.0f, 0.1f);
            }
        }
        if (Singleton<GameManager>.Instance.middleArmMax) {
            float currentValue = middleArmObject.transform.localEulerAngles.y;
            if (38 > currentValue || 271 < currentValue) {
                RotationMethod(middleArmObject, Y_Axis, addRotations, 35.0f, -35.0f, 1.0f);
            }
        } else if (Singleton<GameManager>.Instance.middleArmMin) {
            float  currentValue = middleArmObject.transform.localEulerAngles.y;
            if (272 < currentValue || 180 > currentValue) {
                RotationMethod(middleArmObject, Y_Axis, minRotations, 270.0f, 90.0f , 0.1f);
            }
        }
        // Hand arm: Max turns at 25 × 5 = 125 degrees per second, stopping once y is between 20
        // and 200. Min turns at 270 × 0.5 = 135 degrees per second, stopping once y is between 90
        // and 210.
        if (Singleton<GameManager>.Instance.handArmMax) {
            float currentValue = handArmObject.transform.localEulerAngles.y;
            print("Rotation handArmMax = " + currentValue);
            if (20 > currentValue || 200 < currentValue) {
                RotationMethod(handArmObject, Y_Axis, addRotations, 25.0f, -25.0f, 5.0f);
            }
        } else if (Singleton<GameManager>.Instance.handArmMin) {

            float currentValue = handArmObject.transform.localEulerAngles.y;
            print("Rotation handArmMin = " + currentValue);
            if (90 > currentValue || 210 < currentValue) {
                RotationMethod(handArmObject, Y_Axis, minRotations, 270.0f, 90.0f, 0.5f);
            }
        }
    }

    private void RotationMethod(GameObject gameObjectToRotate,string axis,string rotationType,float maxValue,float minValue,float rotateSpeed) {
        // Mathf.Clamp returns its second argument whenever the value is below it. With
        // rotationSpeed × Time.deltaTime far under every bound passed here, clampValue equals
        // maxValue. For example, the upper-arm Max call yields 24, and the step is 24 × deltaTime
        // × 1.0, or 24 degrees per second.
        var clampValue = Mathf.Clamp(rotationSpeed * Time.deltaTime, maxValue, minValue);
        // An X_Axis or unknown axis string leaves the object as it is. Any rotationType other than
        // addRotations turns in the negative direction.
        switch (axis) {
            case X_Axis:
                break;
            case Y_Axis:
                if (rotationType.Equals(addRotations)) {
                    gameObjectToRotate.transform.Rotate(0, clampValue * Time.deltaTime * rotateSpeed, 0);
                } else {
                    gameObjectToRotate.transform.Rotate(0, -clampValue * Time.deltaTime * rotateSpeed, 0);
                }
                break;
            case Z_Axis:
                if (rotationType.Equals(addRotations)) {
                    gameObjectToRotate.transform.Rotate(0, 0, clampValue * Time.deltaTime * rotateSpeed);
                } else {
                    gameObjectToRotate.transform.Rotate(0, 0, -clampValue * Time.deltaTime * rotateSpeed);
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Sets all three axes to the same value; 0 makes the controls invisible without deactivating
    /// them.
    /// </summary>
    public void SetTheCraneControls(float localScaleValue) {
        craneControls.transform.localScale = new Vector3(localScaleValue, localScaleValue, localScaleValue);
    }

    public void SetActiveDustParticles() {
        dustParticles.SetActive(true);
        // Invoke finds the method by its string name, so renaming HideDustParticle breaks this
        // call. Calling again within 3 seconds does not cancel the earlier call, so the particles
        // hide 3 seconds after the first call.
        Invoke("HideDustParticle", 3.0f);
    }

    private void HideDustParticle()
    {
        dustParticles.SetActive(false);
    }
}
