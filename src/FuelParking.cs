/*
 * Turns a trigger zone into a parking spot. When the player enters, the level timer pauses and a
 * parking ring appears. The ring fills only while both tagged wheel colliders overlap the two
 * parking markers. A full ring hides the UI and disables this zone's BoxCollider. In carrier mode
 * it also refills fuel through FuelBar. Leaving the zone resets the ring, unpauses the timer and
 * stops the fill.
 */
using UnityEngine;
using UnityEngine.UI;
public class FuelParking : MonoBehaviour
{

    [Header("Parking Wheel")]
    [SerializeField]
    private Collider parkingFL;
    [SerializeField]
    private Collider parkingRR;
    private GameObject currentPlayer;
    private GameObject WheelFLCollider;
    private GameObject WheelRRCollider;

    [Header("bl Mini-Map Item")]
    [Header("Move Target")]
    [SerializeField]
    private GameObject playerPositionTarget;
    [SerializeField]
    private GameObject otherObjects;

    [Header("UI Element")]
    [SerializeField]
    private GameObject parkingParent;
    [SerializeField]
    private Image parkingCircle;

    /// <summary>
    /// Set while the player is in the zone and cleared on exit.
    /// </summary>
    private bool isparked;
    private GameObject fuelBarGameObject;
    private FuelBar fuelBarObject;
    /// <summary>
    /// Guards against starting a second LoadingParking repeat, since OnTriggerStay fires on every
    /// physics step while the player stays.
    /// </summary>
    private bool oneTimeOnly;
    /// <summary>
    /// Rechecked by each LoadingParking tick, so the fill only advances while the wheels are on the
    /// markers.
    /// </summary>
    private bool wheelBounded;

    // Use this for initialization
    void Awake()
    {
        INIT();
    }

    void Start()
    {
        if (Singleton<GameManager>.Instance.gameMode == MODE.carrierMode)
        {
            // The fuel bar is only looked up in carrier mode; in other modes fuelBarObject stays
            // null and a completed park refills nothing.
            Invoke("getFuelBarObject", 2f);
        }
        // The wheel colliders are looked up after a two-second delay, so the overlap test in
        // OnTriggerStay depends on that lookup having run.
        Invoke("GetVehicleWheels", 2f);
    }

    // Update is called once per frame
    void Update()
    {
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            // Static flag shared with GameController; it stays paused until the player leaves the
            // zone.
            GameController.isTimerPaused = true;

            currentPlayer = other.gameObject;
            parkingParent.SetActive(true);
        }
    }

    private void OnTriggerStay(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            isparked = true;
            // Either pairing counts, front-left on the FL marker and rear-right on the RR marker
            // or the reverse, so the vehicle can be parked facing either way.
            if ((parkingFL.bounds.Intersects(WheelFLCollider.GetComponent<Collider>().bounds) &&
                parkingRR.bounds.Intersects(WheelRRCollider.GetComponent<Collider>().bounds)) ||

                (parkingFL.bounds.Intersects(WheelRRCollider.GetComponent<Collider>().bounds) &&
                parkingRR.bounds.Intersects(WheelFLCollider.GetComponent<Collider>().bounds)))
            {
                wheelBounded = true;
                if (!oneTimeOnly)
                {
                    oneTimeOnly = true;
                    // Starts after 1 s and adds 0.02 every 0.08 s, so an empty ring needs about 50
                    // ticks, roughly 4 s, to fill.
                    InvokeRepeating("LoadingParking", 1f, 0.08f);
                }
            }
            else
            {
                wheelBounded = false;
                // Leaving the markers stops the running fill, so a fresh one starts when the wheels
                // return; the ring keeps its amount meanwhile.
                oneTimeOnly = false;
                CancelInvoke("LoadingParking");
            }
        }
        else
        {

        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            parkingParent.SetActive(false);
            // Unlike stepping off the markers, leaving the zone discards progress, so re-entering
            // starts from an empty ring.
            parkingCircle.fillAmount = 0.0F;
            isparked = false;
            GameController.isTimerPaused = false;
            oneTimeOnly = false;
            CancelInvoke("LoadingParking");
        }
    }

    private void LoadingParking()
    {
        if (wheelBounded)
        {
            // Image.fillAmount is clamped to 1, so the tick after the last step reaches the else
            // branch.
            if (parkingCircle.fillAmount < 1)
            {
                parkingCircle.fillAmount += 0.02F;
            }
            else
            {
                CancelInvoke("LoadingParking");
                // Resetting and hiding the UI before refilling leaves the ring empty once parking
                // completes.
                ParkingUI_INIT();
                ParkedToRefillFuel();
            }
        }
    }

    private void INIT()
    {
        ParkingUI_INIT();
    }

    private void ParkingUI_INIT()
    {
        parkingCircle.fillAmount = 0.0F;
        parkingParent.SetActive(false);
    }
    private void ParkedToRefillFuel()
    {
        // With its collider off, the zone stops reacting to the player, so one park gives one
        // refill.
        gameObject.GetComponent<BoxCollider>().enabled = false;
        if (fuelBarObject)
        {
            fuelBarObject.RefillTheFuel();
        }
    }
    private void SetThePositionRotation(GameObject currentObject, GameObject targetObject)
    {
        // Copies only x and z from the source, so the target keeps its own height while taking the
        // source's facing.
        targetObject.transform.position = new Vector3(currentObject.transform.position.x, targetObject.transform.position.y, currentObject.transform.position.z);
        targetObject.transform.rotation = currentObject.transform.rotation;
    }

    private bool isParkingWheelSet()
    {
        bool returnValue = false;
        // True only when both markers and both wheel objects are assigned.
        if (parkingFL && parkingRR && WheelRRCollider && WheelFLCollider)
        {
            returnValue = true;
        }
        else
        {
            returnValue = false;
        }
        return returnValue;
    }

    public void HideMiniMapItem()
    {
    }

    public void ShowMiniMapItem()
    {
    }

    private void getFuelBarObject()
    {
        fuelBarGameObject = GameObject.FindGameObjectWithTag("FuelBarGameObject");
        fuelBarObject = fuelBarGameObject.GetComponent<FuelBar>();
    }

    private void GetVehicleWheels()
    {
        WheelFLCollider = GameObject.FindGameObjectWithTag("PlayerWheelFLCollider");
        WheelRRCollider = GameObject.FindGameObjectWithTag("PlayerWheelRRCollider");
    }
}
