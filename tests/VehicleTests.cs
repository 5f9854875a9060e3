/*
 * Works each construction vehicle's special parts through messages, clicks and teleported
 * colliders, then checks angles, fills, active objects and the objective count. Hold sends a
 * handler's mouse-down, waits and sends its mouse-up, the way the excavator arm is driven. Bucket
 * teleports the excavator's HandleCollider to height 1 and waits briefly so the trigger fires. In
 * these tests x 10 and beyond are piles and x −10 is a truck, with z 10 for mud and z −10 for
 * stones.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class VehicleTests : GameTest
{
    static void Hold(string handler, float seconds)
    {
        // The handler name is a prefix; the OnMouseDown and OnMouseUp message names are built from
        // it.
        Run("send Excavator " + handler + "OnMouseDown", "wait " + seconds, "send Excavator " + handler + "OnMouseUp");
    }

    [Fact]
    public void HoldingAnArmHandlerTurnsThePartUntilItsLimitAndReleasingStopsIt()
    {
        Level(PlayerType.Excavator);
        // Holding MainBodyMax moves z to between 40 and 50 in 0.5 s and stops at exactly 90
        // however long it is held.
        Run("send Excavator MainBodyMaxOnMouseDown", "wait 0.5");
        Assert.InRange(Angles("mainBodyObject").z, 40f, 50f);
        Run("wait 3");
        Assert.Equal(90f, Angles("mainBodyObject").z, 2);
        // Holding Min for 0.5 s brings the angle back below 90. After Min's mouse-up, a further
        // second leaves the angle unchanged.
        Run("send Excavator MainBodyMaxOnMouseUp", "send Excavator MainBodyMinOnMouseDown", "wait 0.5", "send Excavator MainBodyMinOnMouseUp");
        float released = Angles("mainBodyObject").z;
        Run("wait 1");
        Assert.Equal(released, Angles("mainBodyObject").z);
        Assert.True(released < 90f);
    }

    [Fact]
    public void EachArmPartStopsAtItsLimitsAndMaxWinsOverMin()
    {
        Level(PlayerType.Excavator);
        // Angles read back in 0–360, so 331 means about −29. Each Min hold after a Max must come
        // back past the earlier minimum, which shows both limits holding on each part.
        Hold("MainBodyMin", 10);
        Assert.InRange(Angles("mainBodyObject").z, 266f, 270f);
        Hold("UpperArmMin", 10);
        Assert.InRange(Angles("upperArmObject").y, 331f, 332f);
        Hold("UpperArmMax", 10);
        Assert.InRange(Angles("upperArmObject").y, 34f, 34.5f);
        Hold("UpperArmMin", 10);
        Assert.InRange(Angles("upperArmObject").y, 331f, 332f);
        Hold("MiddleArmMax", 10);
        Assert.InRange(Angles("middleArmObject").y, 38f, 39f);
        Hold("MiddleArmMin", 10);
        Assert.InRange(Angles("middleArmObject").y, 271f, 272f);
        Hold("HandArmMax", 10);
        Assert.InRange(Angles("handArmObject").y, 20f, 22.5f);
        Hold("HandArmMin", 10);
        Assert.InRange(Angles("handArmObject").y, 207f, 210f);

        // Holding both for 10 s ends at the Max limit of 90, so Max wins over Min.
        Run("send Excavator MainBodyMaxOnMouseDown", "send Excavator MainBodyMinOnMouseDown", "wait 10");
        Assert.InRange(Angles("mainBodyObject").z, 89f, 91f);
    }

    static void Bucket(string x, string z)
    {
        Run("move HandleCollider " + x + " 1 " + z, "wait 0.1");
    }

    [Fact]
    public void BucketScoopsMudAtPileAndDropsItInTruckUntilTheTaskCompletes()
    {
        Level(PlayerType.Excavator);
        // One scoop sets mudFilled, shows the bucket's mud and scales the pile point to 0.75. The
        // drop clears them, shows dust for under 3 s, sets the bar to 0.2 and scales the truck
        // point to 1.25.
        Bucket("10", "10");
        Assert.True(Manager.mudFilled);
        Assert.True(Active("excavatorMudObjects"));
        Assert.Equal(0.75f, Find("MudPile.constructionAreaPoint").transform.localScale.x, 3);
        Bucket("-10", "10");
        Assert.False(Manager.mudFilled);
        Assert.False(Active("excavatorMudObjects"));
        Assert.True(Active("dustParticles"));
        Assert.Equal(0.2f, Get<Image>("mudfillImage").fillAmount, 3);
        Assert.Equal(1.25f, Find("MudTruck.constructionAreaPoint").transform.localScale.x, 3);
        Run("wait 3");
        Assert.False(Active("dustParticles"));

        // Five drops at 0.2 each fill the bar to 1 and the count drops to 2 at once. A second
        // later the truck leaves, the count reaches 1, crane controls scale to zero and excavator
        // control is off.
        Bucket("10", "10");
        Bucket("-10", "10");
        Bucket("10", "10");
        Bucket("-10", "10");
        Assert.Equal(2, Manager.objectives);
        Run("wait 1");
        Assert.False(Active("MudTruck.demoTruck"));
        Assert.Equal(1, Manager.objectives);
        Assert.Equal(0f, Find("craneControls").transform.localScale.x);
        Assert.False(Get<RCC_CarControllerV3>("Excavator").canControl);
    }

    [Fact]
    public void EachStonePileGivesOneStoneAndTheLastDropCompletesTheTask()
    {
        Level(PlayerType.Excavator);
        // Stone piles sit at x 10, 14 and 18. Each gives one stone and hides, and each drop shows
        // the matching stones object; 1.1 s after the third drop the truck leaves.
        for (int i = 1; i <= 3; i++)
        {
            Bucket((6 + 4 * i).ToString(), "-10");
            Assert.True(Manager.stonesFilled);
            Assert.False(Active("StonePile" + i));
            Bucket("-10", "-10");
            Assert.True(Active("stonesInTruck" + i));
        }
        Run("wait 1.1");
        Assert.False(Active("StoneTruck.demoTruck"));
        Assert.Equal(1, Manager.objectives);
    }

    [Fact]
    public void DropWithAnEmptyBucketCountsNothingAndAPileGivesOnlyOneStone()
    {
        Level(PlayerType.Excavator);
        // Dropping before any scoop must change nothing. Scooping pile 1 again after its stone was
        // dropped finds it gone, so stonesFilled stays false and no second stone appears.
        Bucket("-10", "10");
        Assert.Equal(0f, Get<Image>("mudfillImage").fillAmount);
        Assert.False(Active("dustParticles"));
        Bucket("-10", "-10");
        Assert.False(Active("stonesInTruck1"));

        Bucket("10", "-10");
        Bucket("-10", "-10");
        Bucket("10", "-10");
        Assert.False(Manager.stonesFilled);
        Bucket("-10", "-10");
        Assert.False(Active("stonesInTruck2"));
    }

    [Fact]
    public void LoaderBreaksTheStoneAndPushesTheBigStoneIntoItsSpot()
    {
        Level(PlayerType.Loader);
        // The front collider at 0 0 20 starts the particles and hides the other objects at once.
        // After 2 s the big stone gives way to small stones with the count at 2, reaching 1 two
        // seconds later.
        Run("move LoaderFrontCollider 0 0 20", "wait 0.1");
        Assert.True(Active("BreakStone.windParticle"));
        Assert.False(Active("BreakStone.otherGameObject"));
        Assert.False(Active("smallStone1"));
        Run("wait 2");
        Assert.False(Active("BreakStone.bigStone"));
        Assert.True(Active("smallStone1"));
        Assert.Equal(2, Manager.objectives);
        Run("wait 2");
        Assert.Equal(1, Manager.objectives);

        // The front collider enters the second spot first, then the big stone itself is moved in,
        // which completes the level.
        Run("move LoaderFrontCollider 20 0 20", "wait 0.1", "move BigStone 20 0 20", "wait 0.1");
        Assert.False(Active("BigStoneSpot.otherGameObject"));
        Assert.Equal(GAMESTATE.LEVELCOMPLETE_STATE, Manager.gamestate);
    }

    [Fact]
    public void RoadRollerFlattensNineteenMudPiecesAndTheTwentiethCompletes()
    {
        Level(PlayerType.RoadRoller);
        // After the roll, pieces 1 to 19 are hidden and piece 20 stays active. Objectives are zero
        // and the drum's y angle has moved from zero.
        Run("move RoadRoller 0 0 130 6");
        for (int i = 1; i <= 19; i++)
        {
            Assert.False(Active("SmallMud" + i));
        }
        Assert.True(Active("SmallMud20"));
        Assert.Equal(0, Manager.objectives);
        Assert.NotEqual(0f, Angles("rollerWheelObject").y);
    }

    [Fact]
    public void DrumTurnsBackwardsAfterBrakeAndForwardsAfterGas()
    {
        Level(PlayerType.RoadRoller);
        // Gas then 3 units forward turns the drum 20 to 40 degrees. Brake sets isReverse, and the
        // drum ends between 340 and 360, just below zero.
        Run("click GasButton", "move RoadRoller 0 0 3 0.5");
        Assert.InRange(Angles("rollerWheelObject").y, 20f, 40f);
        Run("click BrakeButton", "move RoadRoller 0 0 7 0.8");
        Assert.True(MobileButton.isReverse);
        Assert.InRange(Angles("rollerWheelObject").y, 340f, 360f);
    }

    [Fact]
    public void CraneLiftStartsAtMinusEightAndEachClickTogglesIt()
    {
        Level(PlayerType.Crane);
        // By 4.1 s the lift sits at 352, which is −8. After a click it holds 352 for a second and
        // reaches 0 by 4.1 s, and another click returns it to 352.
        Run("wait 4.1");
        Assert.Equal(352f, Angles("craneLiftObject").y, 3);
        Run("click craneButton", "wait 1");
        Assert.Equal(352f, Angles("craneLiftObject").y, 3);
        Run("wait 3.1");
        Assert.Equal(0f, Angles("craneLiftObject").y, 3);
        Run("click craneButton", "wait 4.1");
        Assert.Equal(352f, Angles("craneLiftObject").y, 3);
    }
}
