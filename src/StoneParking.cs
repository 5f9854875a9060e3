/*
 * Ends a stone task in one of two ways. In breakStone mode, a loader's front collider starts a
 * wind effect; two seconds later the big stone is replaced by its small child stones, and two
 * seconds after that the task completes, about four seconds in all. Any spot that receives an
 * object tagged BigStoneParked completes the task at once. Either path removes the minimap marker,
 * hides otherGameObject and disables this trigger, so it runs only once.
 */
using UnityEngine;

public class StoneParking : MonoBehaviour {

    public enum StoneParkingType { breakStone,RemoveBigStone }
    [SerializeField] private GameObject bigStone;

    [SerializeField] private GameObject smallStoneParentObject;
    private GameObject[] smallStonesList;
    [SerializeField] private GameObject windParticle;
    [SerializeField] private bl_MiniMapItem blMiniMapItem;
    [SerializeField] private GameObject otherGameObject;


    [SerializeField] private StoneParkingType stoneParkingType;

    void Start () {

        if (stoneParkingType.Equals(StoneParkingType.breakStone))
            StonesInit();
    }

    void Update () {

    }

    public void OnTriggerEnter(Collider other) {

        // Disabling the collider first keeps repeated contacts from scheduling the break more than
        // once.
        if (other.gameObject.tag == "LoaderFrontCollider" && stoneParkingType.Equals(StoneParkingType.breakStone)) {

            gameObject.GetComponent<Collider>().enabled = false;
            blMiniMapItem.DestroyItem(true);
            otherGameObject.SetActive(false);
            windParticle.SetActive(true);
            Invoke("BreakStoneMethod", 2.0f);
        } else if (other.gameObject.tag == "BigStoneParked") {
            blMiniMapItem.DestroyItem(true);
            otherGameObject.SetActive(false);
            gameObject.GetComponent<Collider>().enabled = false;
            GameCompleteMethod();
        }
    }

    private void StonesInit() {

        // The small-stone array is built only in breakStone mode. Only BreakStoneMethod uses it,
        // and that method is reached only from the breakStone branch.
        int sCount = smallStoneParentObject.transform.childCount;

        smallStonesList = new GameObject[sCount];
        print("counter =" + sCount);

        for (int counter = 0; counter < sCount; counter++) {
            GameObject currentObject = smallStoneParentObject.transform.GetChild(counter).gameObject;
            print("currentObject = " + currentObject);
            smallStonesList[counter] = currentObject;
            smallStonesList[counter].SetActive(false);
        }
    }

    private void SetStoneActive(bool setState) {
        for (int counter = 0; counter < smallStonesList.Length; counter++) {
            smallStonesList[counter].SetActive(setState);
        }
    }

    private void BreakStoneMethod() {
        bigStone.SetActive(false);
        SetStoneActive(true);
        // Invoke looks up GameCompleteMethod by name, so renaming it breaks the delayed
        // completion.
        Invoke("GameCompleteMethod", 2.0f);
    }

    private void GameCompleteMethod() {
        Singleton<GameManager>.Instance.TaskComplete();
    }
}
