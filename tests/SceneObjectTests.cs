/*
 * Checks small scripted props in the truck and road-roller levels: barrier, door, gate, fading
 * label, tip, scrolling sign, route cleanup and a logging button. Each test loads a level and
 * triggers the prop by moving the truck, sending a message, clicking or simply waiting. The
 * barrier, door, gate, label and tip tests sample once mid-motion with a range and once after the
 * end with an exact value or state. The barrier, door and gate motions finish within about two
 * seconds.
 */
using UnityEngine;
using Xunit;

public class SceneObjectTests : GameTest
{
    [Fact]
    public void BarrierTurnsToStartValueOnEnterAndEndValueOnExit()
    {
        Level(PlayerType.Truck);
        // Entering at −20 0 0 turns the barrier's x angle toward 80: between 30 and 50 after 1 s,
        // exactly 80 after 2.1 s. Leaving returns it to 0.
        Run("move Truck -20 0 0", "wait 1");
        Assert.InRange(Angles("barrierSlider").x, 30f, 50f);
        Run("wait 1.1");
        Assert.Equal(80f, Angles("barrierSlider").x, 3);
        Run("move Truck 0 0 0", "wait 2.1");
        Assert.Equal(0f, Angles("barrierSlider").x, 3);
    }

    [Fact]
    public void DoorSlidesToItsEndAndBackToItsStart()
    {
        Level(PlayerType.Truck);
        Run("send Door DoorOpen", "wait 1");
        // DoorOpen slides local z from 100 to 103 within 2.1 s, and DoorClose brings it back to
        // 100.
        Assert.InRange(Find("Door").transform.localPosition.z, 101f, 102.99f);
        Run("wait 1.1");
        Assert.Equal(103f, Find("Door").transform.localPosition.z);
        Run("send Door DoorClose", "wait 2.1");
        Assert.Equal(100f, Find("Door").transform.localPosition.z);
    }

    [Fact]
    public void GateMovesAlongItsAxisToEndOrStart()
    {
        Level(PlayerType.Truck);
        // The false argument moves the gate to its end at x 5, passing 2.5 after 1 s. The true
        // argument returns it to x 0.
        Run("send Gate GameObjectMovement false", "wait 1");
        Assert.Equal(2.5f, Find("Gate").transform.position.x, 1);
        Run("wait 1.1");
        Assert.Equal(new Vector3(5f, 0f, 110f), Find("Gate").transform.position);
        Run("send Gate GameObjectMovement true", "wait 2.1");
        Assert.Equal(0f, Find("Gate").transform.position.x);
    }

    [Fact]
    public void LabelFadesAndRisesThenResetsAndHides()
    {
        Level(PlayerType.Truck);
        // At 1.5 s the label is partway up and partly faded. By 2.7 s it is hidden with y reset to
        // 0, and its alpha reads 0 half a second later.
        Run("wait 1.5");
        RectTransform label = Get<RectTransform>("Label");
        Assert.InRange(label.anchoredPosition.y, 1f, 99f);
        Assert.InRange(Get<UnityEngine.UI.Image>("Label").color.a, 0.01f, 0.99f);
        Run("wait 1.2");
        Assert.False(Active("Label"));
        Assert.Equal(0f, label.anchoredPosition.y);
        Run("wait 0.5");
        Assert.Equal(0f, Get<UnityEngine.UI.Image>("Label").color.a);
    }

    [Fact]
    public void TipHidesTimeToHideSecondsAfterEachEnable()
    {
        Level(PlayerType.Truck);
        // The tip hides between 2.9 and 3.1 s after the level starts. The same delay holds after
        // it is re-enabled, so the countdown restarts on each enable.
        Run("wait 2.9");
        Assert.True(Active("Tip"));
        Run("wait 0.2");
        Assert.False(Active("Tip"));
        Find("Tip").SetActive(true);
        Run("wait 2.9");
        Assert.True(Active("Tip"));
        Run("wait 0.2");
        Assert.False(Active("Tip"));
    }

    [Fact]
    public void SignTextureOffsetGrowsWithTimeOnItsAxis()
    {
        Level(PlayerType.Truck);
        Run("wait 2");
        Vector2 offset = Get<Renderer>("Sign").material.mainTextureOffset;
        // Offset x tracks Time.time × 0.5 while enabled. Clearing CanChangeOffet freezes it at its
        // last value.
        Assert.Equal(Time.time * 0.5f, offset.x, 3);
        Assert.Equal(0f, offset.y);
        Get<ChangeOffSet>("Sign").CanChangeOffet = false;
        Run("wait 1");
        Assert.Equal(offset.x, Get<Renderer>("Sign").material.mainTextureOffset.x);
    }

    [Fact]
    public void RoutesOfEarlierLevelsGoAndTheCurrentOneStays()
    {
        // In the road-roller level Route1 is still present at 0.4 s and gone by 0.6 s. Route2 is
        // gone too, while Route3 and Route4 remain.
        Level(PlayerType.RoadRoller);
        Run("wait 0.4");
        Assert.NotNull(Find("Route1"));
        Run("wait 0.2");
        Assert.Null(Find("Route1"));
        Assert.Null(Find("Route2"));
        Assert.NotNull(Find("Route3"));
        Assert.NotNull(Find("Route4"));
    }

    [Fact]
    public void PressingButtonOneLogsItsLine()
    {
        Level(PlayerType.Truck);
        Run("click buttonOne");
        Assert.Contains("Lo and behold", Output);
    }
}
