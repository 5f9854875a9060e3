/*
 * Checks the main menu and vehicle selection screens through clicks, key presses and messages. It
 * reads back active UI, text, found scene objects, saved progress and printed output. Each test
 * loads a scene with Load and drives it with Run; several set GameSaveData or Manager fields first
 * so the screen opens in a chosen state. The save tests write and read PlayerPrefs.txt under
 * saveFolder directly. Restart begins a new game that reads progress from that file again.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    /// <summary>
    /// Play and carrier buttons both lead to vehicle selection in carrier mode. Free mode goes
    /// straight to the spline level and is the only row expecting sessionStatus to be true.
    /// </summary>
    [Theory]
    [InlineData("playButton", MODE.carrierMode, "PlayerSelection")]
    [InlineData("carrierModeButton", MODE.carrierMode, "PlayerSelection")]
    [InlineData("freeModeButton", MODE.FreeMode, "SplineLevelManager")]
    public void ModeButtonSetsModeAndLoadsItsSceneBehindLoadingScreen(string button, MODE mode, string sceneObject)
    {
        Load(GameScenes.MainMenu);
        // After 0.04 s the loading screen is up with its bar already started. One more second
        // brings in the target scene's object.
        Run("click " + button, "wait 0.04");
        Assert.True(Active("loadingSreen"));
        Assert.True(Get<Image>("fillBar").fillAmount > 0f);
        Run("wait 1");
        Assert.NotNull(Find(sceneObject));
        Assert.Equal(mode, Manager.gameMode);
        Assert.Equal(mode == MODE.FreeMode, Manager.sessionStatus);
    }

    [Fact]
    public void HelpButtonShowsHelpAndCrossHidesIt()
    {
        Load(GameScenes.MainMenu);
        Run("click helpButton");
        Assert.True(Active("helpScreenBG"));
        Run("click crossHelpButton");
        Assert.False(Active("helpScreenBG"));
    }

    [Fact]
    public void LinkButtonsOpenStorePageAndMoreFunAndPrintTheirLines()
    {
        Load(GameScenes.MainMenu);
        // The two link buttons print OpenURL lines, while the two ad buttons only log their text.
        Run("click rateUsButton", "click morefunButton", "click removeAdsButton", "click restoreButton");
        Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=com.example.constructionvehicles", Output);
        Assert.Contains("OpenURL: https://example.com/more-games", Output);
        Assert.Contains("RemoveAds Button Clicked", Output);
        Assert.Contains("Restore Button Clicked", Output);
    }

    [Fact]
    public void EmptyMoreFunLinkOpensNothingAndRateUsOnIPhoneOpensAppStore()
    {
        // The platform is set before loading so the rate button picks the iPhone store link.
        // Clearing the private moreFun field by reflection makes the more-fun click print a prompt
        // instead of opening anything.
        Application.platform = RuntimePlatform.IPhonePlayer;
        Load(GameScenes.MainMenu);
        typeof(MainMenuScript).GetField("moreFun", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
            .SetValue(Get<MainMenuScript>("MainMenu"), string.Empty);
        Run("click morefunButton", "click rateUsButton");
        Assert.Contains("please enter the rate us link", Output);
        Assert.Contains("OpenURL: https://itunes.apple.com/app/id000000000", Output);
        // Counting OpenURL across all output confirms that only the rate button opened a page.
        Assert.Single(System.Text.RegularExpressions.Regex.Matches(Output, "OpenURL"));
    }

    [Fact]
    public void EscapeShowsExitDialogAndYesQuits()
    {
        Load(GameScenes.MainMenu);
        Assert.False(Active("exitDialog"));
        // exitDialog starts hidden and Escape shows it. YesExitOnClick must then set the host's
        // quit request.
        Run("key Escape");
        Assert.True(Active("exitDialog"));
        Run("send MainMenu YesExitOnClick");
        Assert.True(Host.QuitRequested);
    }

    [Fact]
    public void ProgressIsLoadedOnceAndResetDeletesIt()
    {
        // The file sets Stars to 300 and vehicleThree to 1. After Stars is changed to 7 in memory
        // and two scenes are loaded, it still reads 7, so progress is loaded from the file once
        // per game.
        Directory.CreateDirectory(saveFolder);
        File.WriteAllText(Path.Combine(saveFolder, "PlayerPrefs.txt"), "Stars=300\nvehicleThree=1\n");
        Load(GameScenes.MainMenu);
        Assert.Equal(300, GameSaveData.Instance.Stars);
        Assert.Equal(1, GameSaveData.Instance.vehicleThree);
        GameSaveData.Instance.Stars = 7;
        Load(GameScenes.PlayerSelection);
        Load(GameScenes.MainMenu);
        Assert.Equal(7, GameSaveData.Instance.Stars);

        // ResetTheGameData zeroes both values and rewrites the file without a Stars entry.
        Run("send MainMenu ResetTheGameData");
        Assert.Equal(0, GameSaveData.Instance.Stars);
        Assert.Equal(0, GameSaveData.Instance.vehicleThree);
        Assert.DoesNotContain("Stars", File.ReadAllText(Path.Combine(saveFolder, "PlayerPrefs.txt")));
    }

    [Fact]
    public void ArrowsMoveCarouselHideAtEndsAndShowLockPriceAndStats()
    {
        // The left arrow is hidden at the first vehicle. One right click plus 1.8 s for the slide
        // centres the Excavator and moves the Truck to x 1750. The Excavator is then scaled to 1.2
        // and shows its stats, lock, price 100 and buy button, and currentPlayer becomes 1.
        Load(GameScenes.PlayerSelection);
        Assert.False(Active("leftNavBtn"));
        Run("click rightNavBtn", "wait 1.8");
        Assert.Equal(0f, Find("Excavator").transform.position.x);
        Assert.Equal(1750f, Find("Truck").transform.position.x);
        Assert.Equal(1.2f, Find("Excavator").transform.localScale.x, 3);
        Assert.Equal(0.3f, Get<Image>("speed").fillAmount, 3);
        Assert.Equal(0.9f, Get<Image>("torque").fillAmount, 3);
        Assert.True(Active("ExcavatorLock"));
        Assert.Equal("100", Get<Text>("priceText").text);
        Assert.True(Active("buyBtn"));
        Assert.False(Active("nextBtn"));
        Assert.Equal(1, Manager.currentPlayer);

        // Three more right clicks reach the last vehicle and hide the right arrow. Four left
        // clicks return to the unlocked Truck, where next shows and the price panel hides.
        Run("click rightNavBtn", "click rightNavBtn", "click rightNavBtn");
        Assert.False(Active("rightNavBtn"));
        Assert.True(Active("leftNavBtn"));
        Run("click leftNavBtn", "click leftNavBtn", "click leftNavBtn", "click leftNavBtn", "wait 1.2");
        Assert.False(Active("leftNavBtn"));
        Assert.Equal(0f, Find("Truck").transform.position.x);
        Assert.True(Active("nextBtn"));
        Assert.False(Active("priceBG"));
    }

    [Fact]
    public void BuyingWithExactlyThePriceUnlocksSavesAndStaysUnlockedAfterRestart()
    {
        // Stars equal to the price of 100 must be enough, leaving zero. The unlock value 2 set on
        // entry 1 is what vehicleTwo holds after the restart.
        GameSaveData.Instance.Stars = 100;
        Manager.initialized = true;
        Load(GameScenes.PlayerSelection);
        Get<PlayerSelectionScript>("PlayerSelection").playerAttributeObj[1].vehicleUnlockedValue = 2;
        Run("click rightNavBtn", "click buyBtn");
        Assert.Equal(0, GameSaveData.Instance.Stars);
        Assert.Equal("0", Get<Text>("savedCurrencyText").text);
        Assert.False(Active("ExcavatorLock"));
        Assert.True(Active("nextBtn"));
        Assert.False(Active("buyBtn"));
        // Sliding away and back must keep the unlocked look.
        Run("click rightNavBtn", "click leftNavBtn");
        Assert.False(Active("ExcavatorLock"));
        Assert.True(Active("nextBtn"));

        // A restart: a new game whose progress is read again from the saved file.
        Restart();
        // After the restart the Excavator, read from the saved file, is still unlocked.
        Load(GameScenes.PlayerSelection);
        Run("click rightNavBtn");
        Assert.Equal(2, GameSaveData.Instance.vehicleTwo);
        Assert.False(Active("ExcavatorLock"));
        Assert.True(Active("nextBtn"));
    }

    [Fact]
    public void TooFewStarsKeepTheVehicleLockedAndShowTheDialog()
    {
        // With 199 stars, buying the third vehicle shows the dialog and keeps the stars and the
        // lock. It also writes no save file.
        GameSaveData.Instance.Stars = 199;
        Manager.initialized = true;
        Load(GameScenes.PlayerSelection);
        Run("click rightNavBtn", "click rightNavBtn", "click buyBtn");
        Assert.True(Active("notEnoughCurrencyDialog"));
        Assert.Equal(199, GameSaveData.Instance.Stars);
        Assert.True(Active("RoadRollerLock"));
        Assert.False(Active("nextBtn"));
        Assert.False(File.Exists(Path.Combine(saveFolder, "PlayerPrefs.txt")));
    }

    [Fact]
    public void NextLoadsChosenVehiclesLevelAndBackAndEscapeReturnToMenu()
    {
        // vehicleFive set to 1 unlocks the fifth vehicle so next is shown. Next then loads level
        // 5, where the Crane exists.
        GameSaveData.Instance.vehicleFive = 1;
        Manager.initialized = true;
        Load(GameScenes.PlayerSelection);
        Run("click rightNavBtn", "click rightNavBtn", "click rightNavBtn", "click rightNavBtn", "click nextBtn");
        Assert.True(Active("loadingScreen"));
        Run("wait 1");
        Assert.NotNull(Find("Crane"));
        Assert.Equal(5, Manager.currentLevel);

        Load(GameScenes.PlayerSelection);
        // The back button and Escape each return from selection to the menu.
        Run("click backButton", "wait 0.1");
        Assert.NotNull(Find("MainMenu"));
        Load(GameScenes.PlayerSelection);
        Run("key Escape", "wait 0.1");
        Assert.NotNull(Find("MainMenu"));
    }
}
