/*
 * Drives the main menu. On Start it wires every button to a handler, resets time scale, audio
 * pause and panel visibility, and loads saved progress once, guarded by the GameManager
 * singleton's initialized flag. Each mode button writes the chosen mode to GameManager and starts
 * an asynchronous scene load. While the loading screen is shown, Update copies the load's progress
 * into fillBar. Escape opens the exit dialog.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;

public class MainMenuScript : MonoBehaviour {
    [Separator("Scene Panel")]
    [SerializeField] private GameScenes nextScene;

    [Separator("Button Panel")]
    [SerializeField] private Button playButton;
    [SerializeField] private Button rateUsButton;
    [SerializeField] private Button morefunButton;
    [SerializeField] private Button helpButton;
    [SerializeField] private Button removeAdsButton;
    [SerializeField] private Button restoreButton;
    [SerializeField] private Button crossHelpButton;
    [SerializeField] private Button freeModeButton;
    [SerializeField] private Button carrierModeButton;

    [Separator("Dialog Panel")]
    [SerializeField] private Image mainMenuBG;
    [SerializeField] private Image helpScreenBG;
    [SerializeField] private Image exitDialog;
	[SerializeField] private Image gameModeDialog;
    [SerializeField] private Image loadingSreen;
    [SerializeField] private Image fillBar;

    [Separator("URL Panel")]
    [SerializeField] string iosAppId;
    [SerializeField] string moreFun;

    private GAMESTATE gameState;
    const string rateUsUrlAndroid = "https://play.google.com/store/apps/details?id=";
    const string rateUsUrlIOS = "https://itunes.apple.com/app/id";
    /// <summary>
    /// Set by LevelStart. While it is non-null, Update mirrors its progress onto fillBar.
    /// </summary>
    AsyncOperation async;

    private void Awake()
    {
        // Awake runs before Start, so GameManager reports the menu state before any button handler
        // can fire.
        Singleton<GameManager>.Instance.gamestate = GAMESTATE.MAINMENU_STATE;
    }
    // Use this for initialization
    void Start () {
        MethodListenerInit ();
        Init ();

        // The initialized flag lives on the GameManager singleton and is shared with
        // PlayerSelectionScript, so progress is read from storage only by whichever of the two
        // scenes starts first.
        if (!Singleton<GameManager>.Instance.initialized) {
            InitializeGame ();
		}
    }

    private void InitializeGame() {
		GameDataHelper.LoadProgress();
        Singleton<GameManager>.Instance.initialized = true;
    }

    // Update is called once per frame
    void Update () {
        if (async != null)
        {
            fillBar.fillAmount = async.progress;
            // Unity's async load progress stops at 0.9 until the scene activates, so any value of
            // 0.9 or more is drawn as a full bar. For example, 0.45 fills about half and 0.9 fills
            // all of it.
            if(async.progress>=0.9f)
            {
                fillBar.fillAmount = 1.0f;
            }
        }


        if (Input.GetKeyDown(KeyCode.Escape))
            GameObjectState(exitDialog, true);
    }

    void Init () {
        // timeScale and AudioListener.pause are global and survive scene changes, so they are
        // reset here to undo any pause set in another scene.
        Time.timeScale = 1f;
        AudioListener.pause = false;
        GameObjectState (mainMenuBG, true);
        GameObjectState (helpScreenBG, false);
        GameObjectState (loadingSreen, false);
		GameObjectState (gameModeDialog, false);
    }

    void MethodListenerInit () {
        playButton.onClick.AddListener (PlayButtonMethod);
        rateUsButton.onClick.AddListener (RateUsOnClick);
        morefunButton.onClick.AddListener (MorefunOnClick);
        helpButton.onClick.AddListener (HelpOnClick);
        restoreButton.onClick.AddListener (RestoreOnClick);
        removeAdsButton.onClick.AddListener (RemoveAdsOnClick);
        crossHelpButton.onClick.AddListener (CrossHelpOnClick);
        freeModeButton.onClick.AddListener (FreeModeOnClick);
        carrierModeButton.onClick.AddListener (CarrierModeOnClick);
    }


    void GameObjectState (Button currentButton, bool state) {
        currentButton.gameObject.SetActive (state);
    }
    void GameObjectState (Image currentGameObject, bool state) {
        currentGameObject.gameObject.SetActive (state);
    }


    void PlayButtonMethod () {
        // This matches CarrierModeOnClick: it sets carrier mode, then loads the scene picked in
        // nextScene.
        Singleton<GameManager>.Instance.gameMode = MODE.carrierMode;
        NextLevel(nextScene);
    }

    IEnumerator LevelStart(GameScenes gameScene)
    {
        // The scene is loaded by the enum member's name, so each GameScenes member used here must
        // match a scene name in the build.
        async = SceneManager.LoadSceneAsync(gameScene.ToString());
        yield return async;
    }

    void NextLevel(GameScenes gameScene)
    {
        // The loading screen is shown before the coroutine starts, so its bar is visible from the
        // first frame of progress.
        GameObjectState(loadingSreen, true);
        StartCoroutine(LevelStart(gameScene));
    }

    void RateUsOnClick () {
		string pathToGo=string.Empty;
		// The store address is the platform prefix plus Application.identifier on Android, or plus
		// the inspector's iosAppId on iOS.
		if (Application.platform == RuntimePlatform.Android) {
			pathToGo = rateUsUrlAndroid + Application.identifier;
		} 
		else if (Application.platform == RuntimePlatform.IPhonePlayer) {
			pathToGo = rateUsUrlIOS + iosAppId;
		}
        pathToGo=pathToGo.Trim ();
        Application.OpenURL (pathToGo);
    }

    void MorefunOnClick () {
        // An empty inspector value only logs a message. Otherwise the field is trimmed in place
        // and then opened.
        if(moreFun==string.Empty)
        {
            print("please enter the rate us link");
        }
        else
        {
            moreFun = moreFun.Trim();
            Application.OpenURL(moreFun);
        }
        print ("MoreFun Button Clicked");
    }

    void HelpOnClick () {
        
        print ("Help Button Clicked");
        GameObjectState (helpScreenBG, true);
    }

    void RemoveAdsOnClick () {
        print ("RemoveAds Button Clicked");
    }

    void RestoreOnClick () {
        print ("Restore Button Clicked");
    }

    void CrossHelpOnClick () {
        GameObjectState (helpScreenBG, false);
    }

    void FreeModeOnClick () {
        Singleton<GameManager>.Instance.gameMode = MODE.FreeMode;
        // Free mode ignores nextScene and always opens GamePlay. It also sets sessionStatus on
        // GameManager.
        Singleton<GameManager>.Instance.sessionStatus = true;
		NextLevel(GameScenes.GamePlay);
    }

    void CarrierModeOnClick () {
        Singleton<GameManager>.Instance.gameMode = MODE.carrierMode;		
        NextLevel(nextScene);
    }

    public void YesExitOnClick () {
        // Application.Quit is ignored when running in the editor.
        Application.Quit ();
    }
	public void ResetTheGameData(){
		// The initialized flag is not cleared here, so neither menu scene calls LoadProgress again
		// until the app restarts.
		GameDataHelper.DeleteGameProgress ();
	}
}
