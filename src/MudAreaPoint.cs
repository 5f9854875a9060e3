/*
 * Runs an excavator mud-carrying task using two kinds of zone that share GameManager.mudFilled.
 * While the handle collider stays in an areaPoint zone and no mud is held, it shows the
 * excavator's mud object, shrinks the construction point and sets the flag. While it stays in a
 * truckArea zone with the flag set, it counts a load, plays dust, hides the mud, grows the point
 * and clears the flag. Because the flag alternates, every pickup pairs with one drop. After
 * numberOfObject drops the truck zone disables itself, takes control from the player, fades the
 * screen and reports the task as complete.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MudAreaPoint : MonoBehaviour
{
    [SerializeField]
    private Image mudfillImage;
    [SerializeField]
    private Player myPlayer;

	private ExcavatorControls myExcavatorControls;

    [Header("Excavator Hand Materials")]
    [SerializeField]
    private GameObject[] excavatorMudObjects;
    [SerializeField]
    private GameObject constructionAreaPoint;
    [SerializeField]
    private GameObject demoTruck;
    [SerializeField]
    ConstructionAreaType constAreaType;

    [SerializeField]
    [Range(1f, 10f)]
    private int numberOfObject;
    /// <summary>
    /// One-based: EnableDisableExcavatorObject subtracts 1, so a value of 1 selects element 0.
    /// </summary>
    [SerializeField]
    [Range(1f, 3f)]
    private int excavatorMudIndex;

    private int currentObjectCount;

    private GameObject faderObject;
    private ScreenFader screenFaderObject;
    private WaitForSeconds oneSecWait = new WaitForSeconds(1f);

	// Use this for initialization
    void Start()
    {
        currentObjectCount = 0;
        HideMudObjects();

        faderObject = GameObject.FindGameObjectWithTag("FaderObject");
        screenFaderObject = faderObject.GetComponent<ScreenFader>();
		myExcavatorControls = myPlayer.gameObject.GetComponent<ExcavatorControls> ();
		// Called with 1f here and with 0f once the task completes.
		myExcavatorControls.SetTheCraneControls (1f);
        mudfillImage.fillAmount = 0f;

        // Each zone's Start clears the shared flag, so the task always begins with the excavator
        // empty.
        Singleton<GameManager>.Instance.mudFilled = false;
    }

	// Update is called once per frame
	void Update () 
    {
	    
	}

    #region ON TRIGGER METHODS
    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == string.Empty)
        {

        }
    }
    /// <summary>
    /// Fires on every physics step while the handle stays in the zone; the mudFilled checks in
    /// ConstructionMethod let each step act only once per pickup or drop.
    /// </summary>
    public void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "HandleCollider")
        {
            ConstructionMethod();
        }
    }
    public void OnTriggerExit(Collider other)
    {
        
    }

    #endregion

    #region SPECIFIC METHODS
    public void ConstructionMethod()
    {
        if (constAreaType == ConstructionAreaType.areaPoint)
        {
            if (Singleton<GameManager>.Instance.mudFilled == false)
            {
                EnableDisableExcavatorObject(true);
                ScalingTheMud();
                Singleton<GameManager>.Instance.mudFilled = true;
            }
        }
        else if (constAreaType == ConstructionAreaType.truckArea)
        {
            if (Singleton<GameManager>.Instance.mudFilled == true)
            {
                AddCount();
                myExcavatorControls.SetActiveDustParticles();
                EnableDisableExcavatorObject(false);
                Singleton<GameManager>.Instance.mudFilled = false;
            }
        }
    }
    private void AddCount()
    {
        // The count rises on every drop except the last. With numberOfObject 5, drops one to four
        // raise it to 4 and fill the image to 0.8, and the fifth drop sees 4 == 5 - 1 and finishes
        // without raising the fill. With numberOfObject 1, the first drop finishes at once.
        if (currentObjectCount == numberOfObject - 1)
        {
            // Turning off this zone's collider stops further trigger calls once the last load is
            // in.
            gameObject.GetComponent<Collider>().enabled = false;
            myPlayer.CanControlerAbleMethod(false);
            ScalingTheMud();
            StartCoroutine(waitForActiveObject());
        }
        else
        {
            currentObjectCount++;
            if (mudfillImage.fillAmount < 1f)
            {
                mudfillImage.fillAmount = mudfillImage.fillAmount + 0.2f;
            }
            ScalingTheMud();
        }     
    }
    private void ScalingTheMud()
    {
        print("constructionAreaPoint " + constructionAreaPoint.name);
        if (constAreaType == ConstructionAreaType.areaPoint)
        {
            // Each pickup removes 0.25 from every axis; a point starting at scale 1 reaches 0.75
            // after one pickup and 0 after four.
            constructionAreaPoint.transform.localScale -= new Vector3(0.25f, 0.25f, 0.25f);
        }
        else if (constAreaType == ConstructionAreaType.truckArea)
        {
            constructionAreaPoint.transform.localScale += new Vector3(0.25f, 0.25f, 0.25f);
        }
    }
    IEnumerator waitForActiveObject()
    {
        // The truck is hidden and the task reported during the one-second wait after FadeOut
        // starts, before FadeIn runs.
        screenFaderObject.FadeOut();
        yield return oneSecWait;
		demoTruck.SetActive (false);
        myExcavatorControls.SetTheCraneControls(0f);
        Singleton<GameManager>.Instance.TaskComplete();
        screenFaderObject.FadeIn();
    }

    private void HideMudObjects()
    {
        for (int i = 0; i < excavatorMudObjects.Length; i++)
        {
            excavatorMudObjects[i].SetActive(false);
        }
    }

    private void EnableDisableExcavatorObject(bool mudState)
    {
        excavatorMudObjects[excavatorMudIndex - 1].SetActive(mudState);
    }
    public enum ConstructionAreaType
    {
        areaPoint,
        truckArea
    }
    #endregion
}
