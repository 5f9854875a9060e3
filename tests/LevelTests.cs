/*
 * Drives a truck level with scripted commands and checks the manager's objective count, game
 * state, control flags and UI fills after each step. Each test starts a fresh truck level with
 * Level, feeds Run a sequence of move, wait, send and click commands, and reads state back through
 * Get, Find, Active and Output. Fill and CanControl are shorthands over Get. Waits land either
 * partway through a timed effect, where ranges are asserted, or past its end, where exact values
 * are asserted. A changed duration in the game therefore shifts these tests' timings.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : GameTest
{
    /// <summary>
    /// Returns the fill amount of the named Image. The parking, fuel ring and fuel bar checks
    /// compare it against ranges because it grows over time.
    /// </summary>
    static float Fill(string name)
    {
        return Get<Image>(name).fillAmount;
    }

    static bool CanControl(string name)
    {
        return Get<RCC_CarControllerV3>(name).canControl;
    }

    /// <summary>
    /// The first row checks the full pedestrian reason. The second checks only the prefix, so any
    /// reason text after "Level 1 failed: " passes.
    /// </summary>
    [Theory]
    [InlineData("-40 0 0", "Level 1 failed: You Kill the Pedestrian")]
    [InlineData("0 0 -30", "Level 1 failed: ")]
    public void PedestrianOrWaterLosesTheLevel(string place, string line)
    {
        Level(PlayerType.Truck);
        // The short wait lets the contact take effect before the state is read.
        Run("move Truck " + place, "wait 0.1");
        Assert.Equal(GAMESTATE.LEVELFAILED_STATE, Manager.gamestate);
        Assert.Contains(line, Output);
    }

    [Fact]
    public void LastObjectiveCompletesLevelAndOnlyThenControlStaysAway()
    {
        Level(PlayerType.Truck);
        Run("move Truck 0 0 30", "wait 0.1");
        // One checkpoint brings the count to three, and the level must not complete while
        // objectives remain.
        Assert.Equal(3, Manager.objectives);
        Assert.NotEqual(GAMESTATE.LEVELCOMPLETE_STATE, Manager.gamestate);

        // Forcing the count to one makes the next task the last. Sixteen seconds covers the whole
        // pickup scene, which reaches its end at about 15.6 s in the pickup test.
        Manager.objectives = 1;
        Run("move Truck 40 0 0", "wait 16");
        Assert.Equal(0, Manager.objectives);
        Assert.Equal(GAMESTATE.LEVELCOMPLETE_STATE, Manager.gamestate);
        // Control, on-screen controls and camera stay off after completion. The pickup test shows
        // them restored when objectives remain.
        Assert.False(CanControl("Truck"));
        Assert.False(Active("controls"));
        Assert.False(Active("MainCamera"));
        Assert.True(GameController.isTimerPaused);
    }

    [Fact]
    public void WheelsOnMarkersFillParkingOnlySpotAndCompleteTask()
    {
        Level(PlayerType.Truck);
        // After 2 s on the spot the ring is partly filled. Two more seconds fill it, which closes
        // one task, freezes the truck as kinematic without control and hides the spot's other
        // objects.
        Run("move Truck 20 0 0", "wait 2");
        Assert.True(Active("ParkingSpot.parkingParent"));
        Assert.InRange(Fill("ParkingSpot.parkingCircle"), 0.1f, 0.9f);
        Run("wait 2");
        Assert.Equal(3, Manager.objectives);
        Assert.False(CanControl("Truck"));
        Assert.True(Get<Rigidbody>("Truck").isKinematic);
        Assert.False(Active("ParkingSpot.otherObjects"));
    }

    [Fact]
    public void ParkingPausesOffMarkersResetsOnLeavingAndSwitchesItsColliderOffWhenFull()
    {
        Level(PlayerType.Truck);
        Run("move Truck 20 0 0", "wait 2");
        // Shifting 0.6 units takes the wheels off the markers. The fill is held exactly rather
        // than reset, and 2 more seconds back on the markers add between 0.3 and 0.5.
        float filled = Fill("ParkingSpot.parkingCircle");
        Run("move Truck 20.6 0 0", "wait 1");
        Assert.Equal(filled, Fill("ParkingSpot.parkingCircle"));
        Run("move Truck 20 0 0", "wait 2");
        Assert.InRange(Fill("ParkingSpot.parkingCircle"), filled + 0.3f, filled + 0.5f);

        // With canPickUp forced true, leaving for 4 s must empty the ring to exactly zero, hide
        // the spot, clear canPickUp and log no NullReferenceException.
        Manager.canPickUp = true;
        Run("move Truck 0 0 0", "wait 4");
        Assert.Equal(0f, Fill("ParkingSpot.parkingCircle"));
        Assert.False(Active("ParkingSpot.parkingParent"));
        Assert.False(Manager.canPickUp);
        Assert.DoesNotContain("NullReferenceException", Output);

        // A full fill switches off the spot's own BoxCollider and sets canPickUp. With the
        // collider off, driving away afterwards, with control handed back by hand, leaves
        // canPickUp set.
        Run("move Truck 20 0 0", "wait 4");
        Assert.False(Get<BoxCollider>("ParkingSpot").enabled);
        Assert.True(Manager.canPickUp);
        Get<RCC_CarControllerV3>("Truck").canControl = true;
        Run("move Truck 0 0 0", "wait 0.1");
        Assert.True(Manager.canPickUp);
    }

    [Fact]
    public void PickUpSpotPlaysPassengerSceneAndGivesControlBack()
    {
        Level(PlayerType.Truck);
        // Timeline from arrival at 40 0 0. At 3.8 s control, controls and camera are off. At 5.4 s
        // the fader is opaque and the truck sits at 40 0 12. At 9.6 s Passenger1 is walking. At
        // 11.6 s both passengers are hidden with four objectives. At 15.6 s the count is three and
        // control is back.
        Run("move Truck 40 0 0", "wait 3.8");
        Assert.True(Manager.canPickUp);
        Assert.False(CanControl("Truck"));
        Assert.False(Active("controls"));
        Assert.False(Active("MainCamera"));
        Run("wait 1.6");
        Assert.Equal(1f, Get<Image>("Fader").color.a);
        Assert.Equal(new Vector3(40f, 0f, 12f), Find("Truck").transform.position);
        Run("wait 4.2");
        Assert.True(Active("Passenger1"));
        Assert.Equal("Walk", Get<Animator>("Passenger1").lastTrigger);
        Run("wait 2");
        Assert.False(Active("Passenger1"));
        Assert.False(Active("Passenger2"));
        Assert.Equal(4, Manager.objectives);
        Run("wait 4");
        Assert.Equal(3, Manager.objectives);
        Assert.True(CanControl("Truck"));
        Assert.True(Active("controls"));
        Assert.True(Active("MainCamera"));
        Assert.NotEqual(GAMESTATE.LEVELFAILED_STATE, Manager.gamestate);
    }

    [Fact]
    public void PassengerTouchedBeforePickUpIsAllowedLosesTheLevel()
    {
        Level(PlayerType.Truck);
        // PersonEnable shows Passenger1 before any pickup has started. Placing the truck on it
        // fails the level and hides the passenger.
        Run("send Passenger1 PersonEnable", "move Truck 44 0 12", "wait 0.1");
        Assert.Equal(GAMESTATE.LEVELFAILED_STATE, Manager.gamestate);
        Assert.Contains("failed: You Kill the Passenger", Output);
        Assert.False(Active("Passenger1"));
    }

    [Fact]
    public void FuelStationFillsRingThenFuelBarAndPausesTimerInside()
    {
        Level(PlayerType.Truck);
        // Waits 2.1 s, parks for 2 s, steps off for 1 s and returns for 2 s. The ring ends near
        // half (0.4 to 0.6) and the timer is paused while inside.
        Run("wait 2.1", "move Truck 60 0 0", "wait 2", "move Truck 60.6 0 0", "wait 1", "move Truck 60 0 0", "wait 2");
        Assert.True(GameController.isTimerPaused);
        Assert.InRange(Fill("FuelStation.parkingCircle"), 0.4f, 0.6f);
        // Leaving for 6 s unpauses the timer with the fuel bar still empty. Returning for 7.7 s
        // puts the bar mid-fill, and 3 more seconds fill it to exactly one and close the task.
        Run("move Truck 0 0 0", "wait 6");
        Assert.False(GameController.isTimerPaused);
        Assert.Equal(0f, Fill("fuelImageFill"));
        Run("move Truck 60 0 0", "wait 7.7");
        Assert.InRange(Fill("fuelImageFill"), 0.01f, 0.99f);
        Run("wait 3");
        Assert.Equal(1f, Fill("fuelImageFill"));
        Assert.Equal(3, Manager.objectives);
    }

    [Fact]
    public void FuelStationInFreeModeFindsNoFuelBarAndLeavesTaskOpen()
    {
        // In free mode the station's collider still switches off, but the fuel bar stays at zero,
        // nothing throws and the count stays at four.
        Level(PlayerType.Truck, MODE.FreeMode);
        Run("wait 2.1", "move Truck 60 0 0", "wait 10");
        Assert.False(Get<BoxCollider>("FuelStation").enabled);
        Assert.DoesNotContain("NullReferenceException", Output);
        Assert.Equal(0f, Fill("fuelImageFill"));
        Assert.Equal(4, Manager.objectives);
    }

    [Fact]
    public void CheckPointCompletesItsTaskOnce()
    {
        Level(PlayerType.Truck);
        // Entering, leaving and re-entering must close only one task, ending at three as after a
        // single entry.
        Run("move Truck 0 0 30", "wait 0.1", "move Truck 0 0 0", "wait 0.1", "move Truck 0 0 30", "wait 0.1");
        Assert.Equal(3, Manager.objectives);
    }

    [Fact]
    public void VehicleSetsUpCameraMiniMapAndSteering()
    {
        // isTilt must be set before Level so setup picks accelerometer steering. Later, isSteering
        // plus the Switchcontrols message swaps to wheel steering.
        Manager.isTilt = true;
        Level(PlayerType.Truck);
        RCC_Camera rccCamera = Get<RCC_Camera>("MainCamera");
        Assert.Same(Find("Truck"), rccCamera.playerCar);
        Assert.Equal(8f, rccCamera.TPSDistance);
        Assert.Equal(3f, rccCamera.TPSHeight);
        Assert.Same(Find("Truck"), Get<bl_MiniMap>("MiniMap").m_Target);
        Assert.Equal(12f, Get<MainCamera>("MainCamera").camDistanceOrbitMode);
        Assert.True(RCC_Settings.Instance.useAccelerometerForSteering);
        Run("move Truck 5 0 5", "wait 0.1");
        // At 5 0 5 the camera lands at x 5, height 3 and z 5 − 8 = −3, matching the TPS distance 8
        // and height 3 asserted above.
        Assert.Equal(new Vector3(5f, 3f, -3f), Find("MainCamera").transform.position);

        Manager.isSteering = true;
        Run("send Truck Switchcontrols");
        Assert.True(RCC_Settings.Instance.useSteeringWheelForSteering);
        Assert.False(RCC_Settings.Instance.useAccelerometerForSteering);
    }

    [Fact]
    public void CameraButtonTogglesOrbitAndTps()
    {
        Level(PlayerType.Truck);
        RCC_Camera rccCamera = Get<RCC_Camera>("MainCamera");
        // Each click flips the mode and swaps the sprite. Orbit uses distance 12 and height 5, and
        // TPS restores 8 and 3.
        Run("click cameraButton");
        Assert.Equal(RCC_Camera.CameraMode.ORBIT, rccCamera.cameraMode);
        Assert.Equal("orbitCameraSprite", Get<Image>("cameraButton").sprite.name);
        Assert.Equal(12f, rccCamera.TPSDistance);
        Assert.Equal(5f, rccCamera.TPSHeight);
        Run("click cameraButton");
        Assert.Equal(RCC_Camera.CameraMode.TPS, rccCamera.cameraMode);
        Assert.Equal("tpsCameraSprite", Get<Image>("cameraButton").sprite.name);
        Assert.Equal(8f, rccCamera.TPSDistance);
        Assert.Equal(3f, rccCamera.TPSHeight);
    }
}
