/*
 * Runs a vehicle picker. playerAttributeObj holds one entry per vehicle, and navCount is the
 * centered index. Left and right navigation slide the old vehicle away with LeanTween and pull the
 * new one to the center. They also redraw its speed, brake and torque bars and record the index in
 * GameManager.currentPlayer. Each move compares the vehicle's unlock value with its save field to
 * choose between a priced buy button and the next button. Buying spends Stars, writes the save
 * field and saves progress; next starts an async load whose progress Update draws.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PlayerSelectionScript : MonoBehaviour
{
    public GameScenes nextScene;
    /// <summary>
    /// This is the target of both the back button and the mobile Escape key.
    /// </summary>
    public GameScenes previousScene;

    [Separator("Player Attributes")]
    public PlayerAttributes[] playerAttributeObj;

    [SerializeField]
    private Image torque;

    [SerializeField]
    private Image brake;

    [SerializeField]
    private Image speed;

    [Separator("Button Panel")]
    [SerializeField]
    private Button leftNavBtn;

    [SerializeField]
    private Button rightNavBtn;

    [SerializeField]
    private Button nextBtn;

    [SerializeField]
    private Button buyBtn;

    [SerializeField]
    private Text savedCurrencyText;

    [Separator("Dialog")]
    [SerializeField]
    private GameObject notEnoughCurrencyDialog;

    [SerializeField]
    private GameObject networkStateDialog;

    [SerializeField]
    private GameObject loadingScreen;

    public Image loadingSlider;

    [SerializeField]
    private Image priceBG;

    [SerializeField]
    private Text priceText;

    private AsyncOperation async;
    /// <summary>
    /// Index of the centered vehicle, from 0 to playerAttributeObj.Length - 1. The nav methods
    /// change it first, then read neighbours at navCount ± 1.
    /// </summary>
    private int navCount;

    [SerializeField]
    private bool hidePreviousPlayer;

    /// <summary>
    /// These are the x positions a vehicle leaving the center slides to: LeftNav sends it to -1750
    /// and RightNav to +1750, while the newly centered one moves to x 0.
    /// </summary>
    private const float leftValue = -1750f;
    private const float rightValue = 1750f;

    private void Awake()
    {
        Singleton<GameManager>.Instance.gamestate = GAMESTATE.PLAYERSELECTION_STATE;
    }

    // Use this for initialization
    private void Start()
    {
        INIT();
        if (!Singleton<GameManager>.Instance.initialized)
        {
            InitializeGame();
        }
        // INIT has just selected index 0, so its bars are drawn. After that an interstitial ad is
        // shown.
        Attribute(playerAttributeObj[navCount].speedValue, playerAttributeObj[navCount].brakeValue, playerAttributeObj[navCount].torqueValue);
        AdsManager.ShowAdmobInterstitialMethod();
    }

    //* Initialize Game
    private void InitializeGame()
    {
        GameDataHelper.LoadProgress();

        Singleton<GameManager>.Instance.initialized = true;
    }

    // Update is called once per frame
    private void Update()
    {
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            // On mobile, Escape loads previousScene synchronously, without the loading screen.
            if (Input.GetKey(KeyCode.Escape))
            {
                SceneManager.LoadScene(previousScene.ToString());
            }
        }

        if (async != null)
        {
            loadingSlider.fillAmount = async.progress;
            // Progress pauses at 0.9 until activation, so that value is shown as full.
            if (async.progress >= 0.9f)
            {
                loadingSlider.fillAmount = 1.0f;
            }
        }
    }

    private void OnDestory()
    {}

    private void INIT()
    {
        // Each visit starts on the first vehicle. The left button is hidden because nothing comes
        // before index 0. The buy button and price start hidden because SwitchCaseMethod runs only
        // on navigation.
        navCount = 0;

        Time.timeScale = 1f;

        priceBG.gameObject.SetActive(false);

        Singleton<GameManager>.Instance.currentPlayer = 0;

        buyBtn.gameObject.SetActive(false);

        leftNavBtn.gameObject.SetActive(false);

        // Centers vehicle 0 and grows it to 1.2 after a 0.7 s delay, the same pose the nav methods
        // give a selected vehicle.
        LeanTweenObjectMove(playerAttributeObj[navCount].player, 0);
        LeanTweenObjectScale(playerAttributeObj[navCount].player, 1.2f, 0.7f);

        savedCurrencyText.text = GameSaveData.Instance.Stars.ToString();
    }

    //* Traverse left side
    private void LeftNav()
    {
        // Stops at index 0. After the decrement, navCount + 1 is the vehicle that was centered
        // before the step.
        if (navCount > 0)
        {
            navCount--;
            HideNavButtons(navCount);
            Singleton<GameManager>.Instance.currentPlayer = navCount;
            Attribute(playerAttributeObj[navCount].speedValue, playerAttributeObj[navCount].brakeValue, playerAttributeObj[navCount].torqueValue);
            if (hidePreviousPlayer)
            {
                playerAttributeObj[navCount + 1].player.SetActive(false);
            }

            // The outgoing vehicle slides to -1750 and scales back to 1 with no delay. The new one
            // moves to x 0 and reaches 1.2 after 0.7 s.
            LeanTweenObjectMove(playerAttributeObj[navCount + 1].player, leftValue);
            LeanTweenObjectScale(playerAttributeObj[navCount + 1].player, 1f, 0f);

            LeanTweenObjectMove(playerAttributeObj[navCount].player, 0);
            LeanTweenObjectScale(playerAttributeObj[navCount].player, 1.2f, 0.7f);

            SwitchCaseMethod(navCount);
        }
    }

    //* Traverse right side
    private void RightNav()
    {
        // Stops at the last index; for example, with 5 vehicles navCount goes no higher than 4.
        if (navCount < playerAttributeObj.Length - 1)
        {
            navCount++;

            HideNavButtons(navCount);
            Singleton<GameManager>.Instance.currentPlayer = navCount;
            Attribute(playerAttributeObj[navCount].speedValue, playerAttributeObj[navCount].brakeValue, playerAttributeObj[navCount].torqueValue);
            if (hidePreviousPlayer)
            {
                playerAttributeObj[navCount - 1].player.SetActive(false);
            }
            // Mirrors LeftNav, except that the previous vehicle, at navCount - 1, leaves to the
            // right at +1750.
            LeanTweenObjectMove(playerAttributeObj[navCount - 1].player, rightValue);
            LeanTweenObjectScale(playerAttributeObj[navCount - 1].player, 1f, 0f);

            LeanTweenObjectMove(playerAttributeObj[navCount].player, 0f);
            LeanTweenObjectScale(playerAttributeObj[navCount].player, 1.2f, 0.7f);

            SwitchCaseMethod(navCount);
        }
    }

    //* It hides the button
    private void HideNavButtons(int currentIndex)
    {
        // Reads the navCount field rather than currentIndex; both nav methods pass navCount, so
        // the two are equal.
        if (navCount == 0)
        {
            leftNavBtn.gameObject.SetActive(false);
            rightNavBtn.gameObject.SetActive(true);
        }
        else if (navCount == playerAttributeObj.Length - 1)
        {
            rightNavBtn.gameObject.SetActive(false);
            leftNavBtn.gameObject.SetActive(true);
        }
        else
        {
            rightNavBtn.gameObject.SetActive(true);
            leftNavBtn.gameObject.SetActive(true);
        }
    }

    //* Attribute show in Image format
    private void Attribute(float speedV, float brakeV, float torqueV)
    {
        // Stats use a 0 to 10 scale mapped onto a fill of 0 to 1. For example, a torque of 7 fills
        // 0.7 of the bar.
        torque.fillAmount = torqueV / 10.0f;
        brake.fillAmount = brakeV / 10.0f;
        speed.fillAmount = speedV / 10.0f;
    }

    private void SwitchCaseMethod(int current)
    {
        // Each index from 0 to 4 has its own save field on GameSaveData. Any other index matches
        // no case and leaves the buttons as they were.
        switch (current)
        {
            case 0:
                VehicleCurrentState(current, GameSaveData.Instance.vehicleOne);
                break;

            case 1:
                VehicleCurrentState(current, GameSaveData.Instance.vehicleTwo);
                break;

            case 2:
                VehicleCurrentState(current, GameSaveData.Instance.vehicleThree);
                break;

            case 3:
                VehicleCurrentState(current, GameSaveData.Instance.vehicleFour);
                break;

            case 4:
                VehicleCurrentState(current, GameSaveData.Instance.vehicleFive);
                break;
        }
    }

    private void VehicleCurrentState(int index, int truckSaveData)
    {
        // A vehicle is locked only while its unlock value exceeds the saved value and its entry is
        // still flagged locked. For example, unlock value 3 with saved 0 shows the lock and price.
        // Once a purchase saves 3, the test 3 > 3 fails and the vehicle shows as available. After
        // the else branch clears locked, later visits to that index in this scene stay unlocked.
        if ((playerAttributeObj[index].vehicleUnlockedValue > truckSaveData) && (playerAttributeObj[index].locked))
        {
            playerAttributeObj[index].playerLocked.SetActive(true);
            playerAttributeObj[index].player.GetComponent<Button>().enabled = false;
            nextBtn.gameObject.SetActive(false);
            buyBtn.gameObject.SetActive(true);
            playerAttributeObj[index].locked = true;

            priceBG.gameObject.SetActive(true);
            priceText.text = playerAttributeObj[index].requiredCurrency.ToString();
        }
        else
        {
            playerAttributeObj[index].playerLocked.SetActive(false);
            playerAttributeObj[index].player.GetComponent<Button>().enabled = true;

            priceBG.gameObject.SetActive(false);
            nextBtn.gameObject.SetActive(true);
            buyBtn.gameObject.SetActive(false);
            playerAttributeObj[index].locked = false;
        }
    }

    private void BuyVehicle()
    {
        // Buys the centered vehicle if Stars covers its price. For example, 120 Stars and a price
        // of 100 leaves 20, which is shown at once.
        if (GameSaveData.Instance.Stars >= playerAttributeObj[navCount].requiredCurrency)
        {
            GameSaveData.Instance.Stars -= playerAttributeObj[navCount].requiredCurrency;
            buyBtn.gameObject.SetActive(false);
            playerAttributeObj[navCount].playerLocked.SetActive(false);

            playerAttributeObj[navCount].player.GetComponent<Button>().enabled = true;

            priceBG.gameObject.SetActive(false);

            nextBtn.interactable = true;
            nextBtn.gameObject.SetActive(true);
            savedCurrencyText.text = GameSaveData.Instance.Stars.ToString();

            // Index 0 writes no save field. Saving the vehicle's own vehicleUnlockedValue shows it
            // as unlocked on later visits.
            if (navCount == 1)
            {
                GameSaveData.Instance.vehicleTwo = playerAttributeObj[navCount].vehicleUnlockedValue;
            }
            else if (navCount == 2)
            {
                GameSaveData.Instance.vehicleThree = playerAttributeObj[navCount].vehicleUnlockedValue;
            }
            else if (navCount == 3)
            {
                GameSaveData.Instance.vehicleFour = playerAttributeObj[navCount].vehicleUnlockedValue;
            }
            else if (navCount == 4)
            {
                GameSaveData.Instance.vehicleFive = playerAttributeObj[navCount].vehicleUnlockedValue;
            }

            GameDataHelper.SaveProgress();
        }
        else
        {
            // With too few Stars, only the dialog opens; nothing is spent or saved.
            notEnoughCurrencyDialog.SetActive(true);
            nextBtn.interactable = true;
        }
    }

    private void LeanTweenObjectMove(GameObject currentObject, float valueToMove)
    {
        // Moves the RectTransform's x position over 1 s, starting after 0.1 s, with ease-in-sine.
        LeanTween.moveX(currentObject.GetComponent<RectTransform>(), valueToMove, 1f).setEase(LeanTweenType.easeInSine).setDelay(0.1f);
    }

    private void LeanTweenObjectScale(GameObject currentObject, float scaleValue, float delayTime)
    {
        // Scales x and y to scaleValue, and z to 0, over 1 s, starting after delayTime.
        LeanTween.scale(currentObject, new Vector3(scaleValue, scaleValue), 1f).setEase(LeanTweenType.easeInSine).setDelay(delayTime);
    }

    public void BackOnClick()
    {
        // Loads synchronously, with no loading screen.
        SceneManager.LoadScene(previousScene.ToString());
    }

    public void LeftNavOnClick()
    {
        LeftNav();
    }

    public void RightNavOnClick()
    {
        RightNav();
    }

    public void NextOnClick()
    {
        LoadLevel();
    }

    public void BuyOnClick()
    {
        BuyVehicle();
    }

    private IEnumerator StartLoading()
    {
        // Loads by the enum member's name, so nextScene must match a scene name in the build.
        async = SceneManager.LoadSceneAsync(nextScene.ToString());
        yield return async;
    }

    private void LoadLevel()
    {
        // The interstitial is prepared before the loading screen appears and the async load
        // begins.
        AdsManager.InitializeAdmobInterstitialMethod();
        loadingScreen.SetActive(true);
        StartCoroutine(StartLoading());
    }
}
