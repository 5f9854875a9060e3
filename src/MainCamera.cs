/*
 * Switches the RCC camera between third-person and orbit mode on each click of the camera button.
 * Each switch swaps the button's sprite and applies the height and distance stored for that mode.
 * Start resets the mode to third-person and registers the click handler.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainCamera : MonoBehaviour {

    [SerializeField]
    private RCC_Camera rccMainCamera;

    [SerializeField]
    private Button cameraButton;

    [SerializeField]
    private Sprite[] cameraModeSprite;

    private bool useOrbitCamera;

    [HideInInspector]
    public float camDistance;
    [HideInInspector]
    public float camHeight;

    [HideInInspector]
    public float camDistanceOrbitMode;
    [HideInInspector]
    public float camHeightOrbitMode;

    private void Start () {
        useOrbitCamera = false;
        RegisterEvent();
    }
    private void Update () {
    }
    private void RegisterEvent () {
        cameraButton.onClick.AddListener (CameraChangeOnClick);
    }

    public void CameraChangeOnClick () {
        // The first click enters orbit mode. cameraModeSprite needs at least two entries: index 1
        // for orbit and index 0 for third-person.
        if (useOrbitCamera == false) {
            useOrbitCamera = true;
            rccMainCamera.cameraMode = RCC_Camera.CameraMode.ORBIT;
            cameraButton.GetComponent<Image>().sprite = cameraModeSprite [1];
            rccMainCamera.TPSHeight = camHeightOrbitMode;
            rccMainCamera.TPSDistance = camDistanceOrbitMode;
        } else {
            useOrbitCamera = false;
            rccMainCamera.cameraMode = RCC_Camera.CameraMode.TPS;
            cameraButton.GetComponent <Image>().sprite = cameraModeSprite [0];
            rccMainCamera.TPSHeight = camHeight;
            rccMainCamera.TPSDistance = camDistance;
        }
    }
}
