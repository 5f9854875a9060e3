/*
 * Plays the sequence that runs once the truck is parked. It pauses the game timer, hides the touch
 * controls and turns off the main camera, then fades and snaps the car onto the target marker.
 * Next it shows each child of the PassengerParent object one by one, reports the task complete,
 * and hands control back if objectives remain. Start finds the fader by tag, so an object tagged
 * FaderObject must exist in the scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class GameLogic : MonoBehaviour {

    /// <summary>
    /// To controll the touch components.
    /// </summary>
    [Header ("Controls")]
    [SerializeField]
    GameObject controls;
    GameObject passengerParent;
    GameObject carPlayer;
    GameObject playerTransform;


    GameObject [] passengers;
    GameObject faderObject;
    ScreenFader screenFaderObject;

    private bool isPassengerDroped;

    private void Awake () {
        INIT();
    }
    private void Start () {
        faderObject = GameObject.FindGameObjectWithTag ("FaderObject");
        screenFaderObject = faderObject.GetComponent<ScreenFader>();
    }

    void Update () {
    }

    private void INIT () {
        controls.SetActive (true);
    }

    /// <summary>
    /// The arguments are stored in fields before the coroutine starts, because the coroutine reads
    /// carPlayer and playerTransform only after its waits.
    /// </summary>
    public void PlayAnimationOnTruckParked (GameObject currentPlayer,bool isDroped,GameObject playerPositionTarget) {
        isPassengerDroped = isDroped;
        carPlayer = currentPlayer;
        playerTransform = playerPositionTarget;
        GameController.isTimerPaused = true;
        StartCoroutine (PlayAnimationAndGameWin ());
    }

    /// <summary>
    /// Before any passenger appears there are 1 s, a fade out, 0.5 s, the repositioning, 2 s, a
    /// fade in and 1 s, or 4.5 s of waiting in all.
    /// </summary>
    IEnumerator PlayAnimationAndGameWin () {
        controls.SetActive (false);
        EnableAnimatedCamera ();
        INIT_PassengerParent ();
        yield return new WaitForSeconds (1f);
        screenFaderObject.FadeOut ();
        yield return new WaitForSeconds (0.5f);
        SetThePositionRotation (playerTransform, carPlayer);
        GetPassengers ();
        if (isPassengerDroped) {
        }
        yield return new WaitForSeconds (2f);
        screenFaderObject.FadeIn ();
        yield return new WaitForSeconds (1f);
        // Each passenger takes about 0.51 s: it is activated, then after a brief wait it is scaled
        // and set walking. With three passengers the loop lasts about 1.5 s.
        foreach (var currentPassenger in passengers) {
            Person personObject = currentPassenger.GetComponent<Person>();
            yield return new WaitForSeconds (0.5f);
            currentPassenger.SetActive (true);
            yield return new WaitForSeconds (0.01f);
            personObject.PersonScaling ();
            personObject.IsWalk = true;
            personObject.PersonWalkAnim ();
        }
        yield return new WaitForSeconds (5f);
        Singleton<GameManager>.Instance.TaskComplete ();
        // Driving, controls and the main camera come back only while objectives stay above zero;
        // at zero the car keeps the animated view and no controls.
        if (Singleton<GameManager>.Instance.objectives > 0) {
            GameController.isTimerPaused = false;
            carPlayer.GetComponent<RCC_CarControllerV3> ().canControl = true;
            carPlayer.GetComponent<Rigidbody> ().isKinematic = false;
            controls.SetActive (true);
            EnableMainCamera ();
        }
    }
    private void INIT_PassengerParent () {
        passengerParent = GameObject.FindGameObjectWithTag ("PassengerParent");
        // This only sizes the array from the child count; GetPassengers fills it later, after the
        // car has been repositioned.
        passengers = new GameObject [passengerParent.transform.childCount];
    }

    private void GetPassengers () {
        for (int a = 0; a < passengers.Length; a++) {
            passengers [a] = passengerParent.transform.GetChild (a).gameObject;
            // Each passenger is reset to unit scale before it is shown.
            passengers [a].transform.localScale = new Vector3 (1, 1, 1);
        }
    }
    private void SetThePositionRotation (GameObject currentObject, GameObject targetObject) {
        // The second argument takes x, z and rotation from the first but keeps its own y, so the
        // car stays at its current height.
        targetObject.transform.position = new Vector3 (currentObject.transform.position.x, targetObject.transform.position.y, currentObject.transform.position.z);
        targetObject.transform.rotation = currentObject.transform.rotation;
    }
    private void EnableMainCamera () {
        Singleton<GameManager>.Instance.mainCamera.SetActive (true);
    }
    private void EnableAnimatedCamera () {
        Singleton<GameManager>.Instance.mainCamera.SetActive (false);
    }

    /// <param name="controlsState">If false is non-interactable.
    /// If ture is interactable.
    /// </param>


    private void PlayerControls (bool controlsState) {
        // False gives a hidden, non-interactable canvas group at alpha 0; true gives a visible,
        // interactable one at alpha 1.
        if (!controlsState) {
            CanvasGroupMethod (0, controlsState);
            return;
        } else if(controlsState){
            CanvasGroupMethod (1, controlsState);
        }
    }
    /// <summary>
    /// The canvas group method.
    /// </summary>
    /// <param name="alphaValue">Alpha value for the canvas group.</param>
    /// <param name="interactableValue"> make it possible to interact.</param>
    private void CanvasGroupMethod (int alphaValue, bool interactableValue) {
        controls.GetComponent <CanvasGroup>().alpha = alphaValue;
        controls.GetComponent <CanvasGroup>().interactable = interactableValue;
    }
}
