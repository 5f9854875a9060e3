/*
 * Detects when the player's vehicle sits inside a parking trigger with both tracked wheel
 * colliders inside the two bay colliders, and fills a progress circle while it stays there. When
 * the circle is full, the car is frozen. Depending on isParkingOnly, the task is then completed
 * through GameManager or passengers are handed to GameLogic. Enter looks up the wheels, Stay
 * checks their bounds and starts or stops the repeating fill, and Exit resets everything.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Parking : MonoBehaviour {

    [Header("Parking Wheel")]
    [SerializeField] private Collider parkingFL;
    [SerializeField] private Collider parkingRR;

    private GameObject currentPlayer;
    private GameObject WheelFLCollider, WheelRRCollider;

    [Header("GameLogic Script")]
    [SerializeField] private GameLogic gameLogic;

    [Header("Move Target")]
    [SerializeField] private GameObject playerPositionTarget;
    [SerializeField] private GameObject otherObjects;

    [Header("UI Element")]
    [SerializeField] private GameObject parkingParent;
    [SerializeField] private Image parkingCircle;
    [SerializeField] private bl_MiniMapItem blMiniMapItem;

    [SerializeField] private bool isParkingOnly;
    [SerializeField] private bool isDrop;

    private bool isparked;
    private bool oneTimeOnly;
    /// <summary>
    /// wheelBounded is set each physics step by OnTriggerStay and read by LoadingParking.
    /// oneTimeOnly keeps InvokeRepeating from being started again on every Stay call while the
    /// wheels remain inside.
    /// </summary>
    private bool wheelBounded;

    private void Awake() {
        INIT();
    }

    void Start() {
    }

    void Update() {
    }
    void OnTriggerEnter(Collider other) {
        if (other.gameObject.CompareTag("Player")) {
            // The wheel lookup depends on currentPlayer, so it must happen here before
            // OnTriggerStay reads the wheel colliders.
            currentPlayer = other.gameObject;
            GetVehicleWheels();
            parkingParent.SetActive(true);
        }
    }

    void OnTriggerStay(Collider other) {

        print("Tag  = " + other.gameObject.tag);
        print("Name  = " + other.gameObject.name);
        print("Fill Amount = " + parkingCircle.fillAmount);
        if (other.gameObject.CompareTag("Player")) {
            isparked = true;

            // Either orientation counts: front-left in bay FL with rear-right in bay RR, or the
            // two swapped. This lets the vehicle park facing either way.
            if ((parkingFL.bounds.Intersects(WheelFLCollider.GetComponent<Collider>().bounds) &&
                 parkingRR.bounds.Intersects(WheelRRCollider.GetComponent<Collider>().bounds)) ||
                (parkingFL.bounds.Intersects(WheelRRCollider.GetComponent<Collider>().bounds) &&
                 parkingRR.bounds.Intersects(WheelFLCollider.GetComponent<Collider>().bounds))) {
                wheelBounded = true;
                if (!oneTimeOnly) {
                    oneTimeOnly = true;
                    // After a 1-second delay, each 0.05-second tick adds 0.02 to the fill. About
                    // 50 ticks, roughly 2.5 seconds, take it to 1.
                    InvokeRepeating("LoadingParking", 1.0f, 0.05f);
                }
            } else {
                // Leaving the bays while still inside the trigger only stops the fill; fillAmount
                // is kept, so re-aligning continues from where it was.
                wheelBounded = false ;
                oneTimeOnly = false;
                CancelInvoke("LoadingParking");
            }

        } else {

        }

    }

    private void OnTriggerExit(Collider other) {
        if (other.gameObject.CompareTag("Player")) {
            parkingParent.SetActive(false);
            currentPlayer = null;
            // Exiting the trigger is the only place the fill is reset to 0 and pickup permission
            // is withdrawn.
            parkingCircle.fillAmount = 0;
            isparked = false;
            Singleton<GameManager>.Instance.canPickUp = false;
            oneTimeOnly = false;
            CancelInvoke("LoadingParking");
        }
    }

    private void LoadingParking() {
        // Runs on each repeating tick. Once the fill reaches 1, it stops itself, hides
        // otherObjects, allows pickups, and removes the minimap marker before freezing the car.
        if (wheelBounded) {
            if (parkingCircle.fillAmount < 1.0f) {
                parkingCircle.fillAmount += 0.02f;
            } else {
                CancelInvoke("LoadingParking");
                otherObjects.SetActive(false);
                Singleton<GameManager>.Instance.canPickUp = true;
                blMiniMapItem.DestroyItem(true);
                ParkingUI_INIT();

                // isParkingOnly completes the task directly; otherwise the frozen truck is passed
                // to GameLogic with isDrop and the target position.
                if (isParkingOnly) {
                    ParkedSuccessfully(true);
                } else {
                    VehicleParkedGetPassengers();
                }
            }
        }
    }

    private void INIT() {
        ParkingUI_INIT();
        Singleton<GameManager>.Instance.canPickUp = false;
    }

    private void ParkingUI_INIT() {
        parkingCircle.fillAmount = 0;
        parkingParent.SetActive(false);
    }

    private void GetVehicleWheels() {
        // Child names must match exactly; if a child is missing, FindChild returns null and
        // reading .gameObject throws a NullReferenceException.
        WheelFLCollider = currentPlayer.transform.FindChild("PlayerWheelFLCollider").gameObject;
        WheelRRCollider = currentPlayer.transform.FindChild("PlayerWheelRRCollider").gameObject;
    }
    private void VehicleParkedGetPassengers() {
        currentPlayer.GetComponent<RCC_CarControllerV3>().canControl = false;
        currentPlayer.GetComponent<Rigidbody>().isKinematic = true;
        gameObject.GetComponent<BoxCollider>().enabled = false;
        gameLogic.PlayAnimationOnTruckParked(currentPlayer, isDrop, playerPositionTarget);
    }

    private void ParkedSuccessfully(bool status) {
        if (status) {
            status = false;
            // Disabling this trigger's BoxCollider keeps the parking sequence from running again
            // for this spot.
            gameObject.GetComponent<BoxCollider>().enabled = false;
            currentPlayer.GetComponent<RCC_CarControllerV3>().canControl = false;
            currentPlayer.GetComponent<Rigidbody>().isKinematic = true;
            Singleton<GameManager>.Instance.TaskComplete();
        }
    }

    private void SetThePositionRotation(GameObject currentObject, GameObject targetObject) {
        // Copies x and z from currentObject but keeps targetObject's own height, then copies the
        // full rotation.
        targetObject.transform.position = new Vector3(currentObject.transform.position.x, targetObject.transform.position.y, currentObject.transform.position.z);
        targetObject.transform.rotation = currentObject.transform.rotation;
    }
}
