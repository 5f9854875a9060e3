/*
 * Sets up the player vehicle: it points the RCC camera, the main camera and the minimap at this
 * object, applies the chosen steering mode, and ends the game on collisions with pedestrians,
 * passengers or water. Other scripts freeze or release the car through CanControlerAbleMethod. The
 * camera distances and heights come from Inspector fields, and getters expose some of them.
 */
using UnityEngine;

public class Player : MonoBehaviour {

    [SerializeField] private PlayerType playerType;
    [Separator ("RCC Variables")]
    [SerializeField] private RCC_Camera rccCamera;
    [SerializeField] private MainCamera mainCamera;
    [SerializeField] private RCC_Settings rccSetting;
    [SerializeField] private bl_MiniMap miniMapObject;
    [Separator("Player Camera Setting")]
    private GameObject player;
    [SerializeField] private float playerDistance;
    [SerializeField] private float playerHeight;
    [SerializeField] private float playerDistanceOrbitMode;
    [SerializeField] private float playerHeightOrbitMode;

    private RCC_CarControllerV3 rccCarController;
    private Rigidbody playerRigidBody;

    /// <summary>
    /// OnEnable runs before Start. This caches the car controller and rigidbody that
    /// CanControlerAbleMethod needs, and attaches the camera early.
    /// </summary>
    private void OnEnable() {
        AssignCamera();
        miniMapObject.m_Target = gameObject;

        rccCarController = GetComponent<RCC_CarControllerV3>();
        playerRigidBody = GetComponent<Rigidbody>();
    }

    void Start () {
        // OnTriggerEnter reads this field, so it is only set once Start has run.
        player = gameObject;

        INIT();

        mainCamera.camDistance = playerDistance;
        mainCamera.camHeight = playerHeight;
        mainCamera.camDistanceOrbitMode = playerDistanceOrbitMode;
        mainCamera.camHeightOrbitMode = playerHeightOrbitMode;
    }

	void Update () {
    }

    private void INIT() {
        Switchcontrols();
        miniMapObject.m_Target = gameObject;
    }

    void OnTriggerEnter(Collider other) {

        // Hitting a pedestrian sets the car speed to 10, hides the pedestrian, records the failure
        // reason, and calls GameLoose(0).
        if (other.gameObject.CompareTag("Padistrian")) {
            player.GetComponent<RCC_CarControllerV3>().speed = 10f;
            other.gameObject.SetActive(false);
            Singleton<GameManager>.Instance.gameFailReason = "You Kill the Pedestrian";
            Singleton<GameManager>.Instance.gameStatus = "asdas";
            Singleton<GameManager>.Instance.GameLoose(0);
        } else if (other.gameObject.CompareTag("PickUp")) {
            // PickUp objects are hidden either way. Touching one is allowed only after Parking has
            // filled its circle and set canPickUp; otherwise the game is lost.
            if (Singleton<GameManager>.Instance.canPickUp) {
                other.gameObject.SetActive(false);
            } else {
                Singleton<GameManager>.Instance.gameFailReason = "You Kill the Passenger";
                other.gameObject.SetActive(false);
                Singleton<GameManager>.Instance.gameStatus = "asdas";
                Singleton<GameManager>.Instance.GameLoose(0);
            }
        } else if (other.gameObject.tag == "Water") {
            // Retagging the water object stops it from triggering this branch a second time.
            // Clearing the camera's car stops the camera from following the vehicle.
            other.gameObject.tag = "Untagged";
            FindObjectOfType<RCC_Camera>().playerCar = null;
            Singleton<GameManager>.Instance.gameStatus = "asdas";
            Singleton<GameManager>.Instance.GameLoose(0);
        }
    }

    public void Switchcontrols() {
        // isSteering is checked first, so it wins if both it and isTilt are true. Otherwise isTilt
        // selects accelerometer steering, and with neither set both modes are turned off on the
        // shared RCC_Settings.Instance and on the serialized rccSetting.
        if (Singleton<GameManager>.Instance.isSteering) {
            RCC_Settings.Instance.useSteeringWheelForSteering = true;
            RCC_Settings.Instance.useAccelerometerForSteering = false;
            rccSetting.useSteeringWheelForSteering = true;

        } else if (Singleton<GameManager>.Instance.isTilt) {
            rccSetting.useAccelerometerForSteering = true;
                RCC_Settings.Instance.useAccelerometerForSteering = true;
            RCC_Settings.Instance.useSteeringWheelForSteering = false;

        } else {
            rccSetting.useSteeringWheelForSteering = false;
            rccSetting.useAccelerometerForSteering = false;
            RCC_Settings.Instance.useSteeringWheelForSteering = false;
            RCC_Settings.Instance.useAccelerometerForSteering = false;
        }
    }

    private void AssignCamera() {
        rccCamera.SetPlayerCar(gameObject);
        rccCamera.TPSDistance = playerDistance;
        rccCamera.TPSHeight = playerHeight;
    }

    /// <summary>
    /// Control and physics are set opposite to each other: passing false stops input and makes the
    /// rigidbody kinematic, freezing the car in place.
    /// </summary>
    public void CanControlerAbleMethod(bool canControlAble)
    {
        rccCarController.canControl = canControlAble;
        playerRigidBody.isKinematic = !canControlAble;
    }

    void OnDestory() {
    }

    public float PlayerDistance() {
        return playerDistance;
    }
    public float PlayerHeight() {
        return playerHeight;
    }
    public float PlayerDistanceOrbitMode() {
        return playerDistanceOrbitMode;
    }
}
