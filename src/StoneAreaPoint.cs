/*
 * Runs the excavator's stone-loading loop. An areaPoint trigger fills the bucket when the
 * excavator's handle touches it; a truckArea trigger empties the bucket into the truck and reveals
 * one more stone there. GameManager.stonesFilled is shared between the two kinds, so a pickup must
 * come before each drop. After numberOfObject drops, the player is frozen, the screen fades, and
 * the task is completed.
 */
using System.Collections;
using UnityEngine;

public class StoneAreaPoint : MonoBehaviour {

    [SerializeField] private Player myPlayer;
    private ExcavatorControls myExcavatorControls;

    [SerializeField] private GameObject demoTruck;
    [SerializeField] private GameObject excavatorStoneObject;
    [SerializeField] private GameObject[] stonesInTruck;
    [SerializeField] private bl_MiniMapItem blMiniMapItem;

    public enum StoneAreaType { areaPoint, truckArea }
    [SerializeField] private StoneAreaType constAreaType;
    /// <summary>
    /// Also the number of drops needed to finish. stonesInTruck needs at least this many entries,
    /// or StoneSetActive throws an IndexOutOfRangeException.
    /// </summary>
    [SerializeField][Range(1, 10)] private int numberOfObject;

    private int currentObjectCount;

    private GameObject faderObject;
    private ScreenFader screenFaderObject;
    private WaitForSeconds oneSecWait = new WaitForSeconds(1.0f);

    /// <summary>
    /// Needs a scene object tagged FaderObject that has a ScreenFader, and an ExcavatorControls on
    /// the same object as myPlayer.
    /// </summary>
    void Start () {
        HideStone();
        currentObjectCount = 0;
        faderObject = GameObject.FindGameObjectWithTag("FaderObject");
        screenFaderObject = faderObject.GetComponent<ScreenFader>();
        myExcavatorControls = myPlayer.gameObject.GetComponent<ExcavatorControls>();
        myExcavatorControls.SetTheCraneControls(1.0f);

        Singleton<GameManager>.Instance.stonesFilled = false;
    }

    private void Update () {

    }
    public void OnTriggerEnter(Collider other) {
        if (other.gameObject.tag == string.Empty) {


        }
    }

    public void OnTriggerStay(Collider other) {
        // Runs on every physics step while the handle is inside; the stonesFilled checks in
        // StoneMethod keep this from repeating a pickup or drop.
        if (other.gameObject.tag == "HandleCollider") {
            StoneMethod();
        }
    }
    public void OnTriggerExit(Collider other) {
    }

    public void StoneMethod() {

        // A pickup point works only while the bucket is empty. It then turns off its colliders and
        // deactivates itself, so each point gives stones once. A truck area accepts a drop only
        // while the bucket is full, and empties it.
        if (constAreaType == StoneAreaType.areaPoint
            && !Singleton<GameManager>.Instance.stonesFilled) {
            Singleton<GameManager>.Instance.stonesFilled = true;
            excavatorStoneObject.SetActive(true);
            gameObject.GetComponent<Collider>().enabled = false;
            gameObject.GetComponent<MeshCollider>().enabled = false;
            gameObject.SetActive(false);

        } else if (constAreaType == StoneAreaType.truckArea
            && Singleton<GameManager>.Instance.stonesFilled) {
            AddCount();
            excavatorStoneObject.SetActive(false);
            myExcavatorControls.SetActiveDustParticles();
            Singleton<GameManager>.Instance.stonesFilled = false;
        }
    }

    private void AddCount() {

        // Example with numberOfObject 3: drops 1 and 2 raise the count to 1 and 2 and show stones
        // 0 and 1. Drop 3 takes the finishing branch, which shows stone 2.
        if (currentObjectCount == numberOfObject - 1) {
            currentObjectCount++;
            StoneSetActive(true);
            // Freezes the excavator before the fade so it can't move during the ending sequence.
            myPlayer.CanControlerAbleMethod(false);
            StartCoroutine(waitForActiveObject());
        } else {
            currentObjectCount++;
            StoneSetActive(true);
        }
    }

    /// <summary>
    /// Fades out, waits one second, hides the demo truck, collapses the crane controls, completes
    /// the task, then fades back in.
    /// </summary>
    IEnumerator waitForActiveObject() {
        blMiniMapItem.DestroyItem(false);
        screenFaderObject.FadeOut();
        yield return oneSecWait;
        demoTruck.SetActive(false);
        myExcavatorControls.SetTheCraneControls(0f);
        Singleton<GameManager>.Instance.TaskComplete();
        screenFaderObject.FadeIn();
    }

    private void HideStone() {
        for (int counter = 0; counter < stonesInTruck.Length; counter++) {
            stonesInTruck[counter].SetActive(false);
        }
    }

    private void StoneSetActive(bool setState) {
        // currentObjectCount has already been increased, so count 1 shows stone 0.
        stonesInTruck[currentObjectCount - 1].SetActive(setState);
    }
}
