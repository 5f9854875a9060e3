// Stand-in for the car-controller asset (RCC_CarControllerV3, RCC_Camera, RCC_Settings). Vehicle
// physics is not rebuilt: the controller's speed is how fast its object moved over the last frame,
// and the camera follows the car it is given at its TPS distance and height.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
    public float speed;
    public bool canControl = true;

    private Vector3 lastPosition;
    private bool hasLastPosition;

    private void FixedUpdate()
    {
        if (hasLastPosition && Time.deltaTime > 0f)
        {
            speed = (transform.position - lastPosition).magnitude / Time.deltaTime;
        }
        lastPosition = transform.position;
        hasLastPosition = true;
    }
}

public class RCC_Camera : MonoBehaviour
{
    public enum CameraMode
    {
        TPS,
        ORBIT
    }

    public CameraMode cameraMode;
    public float TPSHeight;
    public float TPSDistance;
    public GameObject playerCar;

    public void SetPlayerCar(GameObject player)
    {
        playerCar = player;
    }

    private void Update()
    {
        if (playerCar != null)
        {
            transform.position = playerCar.transform.position - playerCar.transform.forward * TPSDistance + Vector3.up * TPSHeight;
        }
    }
}

public class RCC_Settings
{
    private static RCC_Settings instance;

    public bool useSteeringWheelForSteering;
    public bool useAccelerometerForSteering;

    public static RCC_Settings Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new RCC_Settings();
            }
            return instance;
        }
    }
}
