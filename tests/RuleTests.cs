/*
 * Checks the boundaries behind the menu and play jobs. Each price is tried one coin short and then
 * exactly met. It also checks both sides of the coin bar's three seconds, that the first vehicle
 * and colour are free, and that the saved highest level is only ever raised. In play it checks the
 * seconds and canvas that a rewarded video brings back on each level, each way a video can go
 * unwatched, and pausing on levels 3 and 8.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The rules and branches that the jobs rest on.</summary>
public class RuleTests : GameTest
{
    [Theory]
    [InlineData(1, 1000)]
    [InlineData(2, 3000)]
    [InlineData(3, 5000)]
    [InlineData(4, 10000)]
    public void VehiclePrice_IsChargedOnlyWhenTheCoinsReachIt(int index, int price)
    {
        Load(1, "TotalCoins=" + (price - 1));
        // Pressing left index times shows vehicle index + 1, whose ownership key is
        // VehicleSel(index + 1); one coin short leaves it locked and the coins untouched.
        for (int i = 0; i < index; i++) Run("click VehicleSelection press_left");
        Assert.Equal(price.ToString(), Get<Text>("coin_value").text);
        Run("click VehicleSelection unlock");
        Assert.Equal(0, Pref("VehicleSel" + (index + 1)));
        Assert.Equal(price - 1, Pref("TotalCoins"));
        Assert.True(Active("CoinBar"));
        // Topping up the coins directly in PlayerPrefs is enough: the next unlock reads the new
        // total and leaves exactly 0.
        Prefs("TotalCoins=" + price);
        Run("click VehicleSelection unlock");
        Assert.Equal(1, Pref("VehicleSel" + (index + 1)));
        Assert.Equal(0, Pref("TotalCoins"));
    }

    [Theory]
    [InlineData(2, 1000)]
    [InlineData(3, 1500)]
    [InlineData(4, 2000)]
    [InlineData(5, 2500)]
    public void ColourPrice_IsChargedOnlyWhenTheCoinsReachIt(int colour, int price)
    {
        Load(1, "TotalCoins=" + (price - 1));
        Run("click VehicleSelection ToColor_Room; wait 0.02; click ColorRoomScript color" + colour);
        Assert.Equal(price.ToString(), Get<Text>("coin_value").text);
        Run("click ColorRoomScript unlockColor");
        Assert.Equal(0, Pref("ColorSel" + colour));
        Assert.Equal(price - 1, Pref("TotalCoins"));
        Prefs("TotalCoins=" + price);
        Run("click ColorRoomScript unlockColor");
        Assert.Equal(1, Pref("ColorSel" + colour));
        Assert.Equal(0, Pref("TotalCoins"));
    }

    [Fact]
    public void LockedChoices_ShowTheCoinBarForThreeSecondsAndLoadNothing()
    {
        Load(1);
        // Choosing locked vehicle 2 shows the coin bar for three seconds, still up at 2.9 s and
        // gone by 3.1 s, and no loading screen.
        Run("click VehicleSelection press_left; click VehicleSelection VehicleSelSelect; wait 2.9");
        Assert.True(Active("CoinBar"));
        Assert.False(Active("VehicleLoading"));
        Run("wait 0.2");
        Assert.False(Active("CoinBar"));
        // A locked colour choice likewise loads nothing and keeps SelectedColor at 1.
        Run("click VehicleSelection ToColor_Room; wait 0.02; click ColorRoomScript color4; click ColorRoomScript ColorSelSelect");
        Assert.DoesNotContain("scene 2", Run("wait 2.9"));
        Assert.True(Active("CoinBar"));
        Assert.Equal(1, Pref("SelectedColor"));
    }

    [Fact]
    public void FirstVehicleAndColour_AreFreeToChoose()
    {
        Load(1);
        // Vehicle 1 and colour 1 need no purchase: choosing either one loads scene 2 within 1.1 s.
        Run("click VehicleSelection VehicleSelSelect");
        Assert.Contains("scene 2", Run("wait 1.1"));
        Load(1);
        Run("click VehicleSelection ToColor_Room; wait 0.02; click ColorRoomScript ColorSelSelect");
        Assert.Contains("scene 2", Run("wait 1.1"));
    }

    [Theory]
    [InlineData(5, 4, 5)]
    [InlineData(3, 5, 5)]
    public void LevelUnlock_IsNeverLowered(int finished, int highest, int saved)
    {
        // The saved value is the larger of the two: finishing 5 over a highest of 4 saves 5, and
        // finishing 3 under 5 keeps 5.
        level_handelling.IsComplete = true;
        Load(3, "SelectLevel=" + finished + " HighestLevelA1=" + highest);
        Assert.Equal(saved, Pref("HighestLevelA1"));
    }

    [Theory]
    [InlineData(1, "RCCCanvas", "03 : 39")]
    [InlineData(3, "SliderCanvas", "02 : 39")]
    [InlineData(5, "RCCCanvas", "05 : 29")]
    [InlineData(8, "TouchCanvas", "02 : 09")]
    public void RewardedTime_AddsTheLevelsSecondsAndBringsBackItsCanvas(int level, string canvas, string time)
    {
        // Worked: level 1 goes from 03 : 29 to 03 : 39, a gain of ten seconds, as do levels 3 and
        // 8, while level 5 gains thirty. Only the level's own canvas comes back: sliders on level
        // 3, touch on level 8, and the driving canvas elsewhere.
        Play(level);
        Run("click LevelHandeller rewardedTime; wait 0.02");
        Assert.Equal(time, Get<Text>("RCCTime").text);
        foreach (var c in new[] { "RCCCanvas", "SliderCanvas", "TouchCanvas" }) Assert.Equal(c == canvas, Canvas(c));
    }

    [Theory]
    [InlineData("skipped")]
    [InlineData("failed")]
    [InlineData("declined")]
    public void UnwatchedVideo_EndsTheLevelAsFailed(string how)
    {
        Play(6);
        Run("wait 150.1");
        // Skipped and failed videos go through the ad with that result set and show the Rewarded
        // object, while a declined one is sent as videoFail. Each way ends the level as failed
        // within about a second, and the results menu button still works.
        Run(how == "declined" ? "click LevelHandeller videoFail" : "ad " + how + "; click AdManager ShowAd");
        Assert.Equal(how != "declined", Active("Rewarded"));
        Assert.Contains("scene 3", Run("wait 1.02"));
        Run("wait 0.02");
        Assert.True(Active("LevelFail") && !Active("LevelComplete"));
        Assert.Contains("scene 1", Run("click LevelEnd menu; wait 1"));
    }

    [Theory]
    [InlineData(3, "SliderCanvas")]
    [InlineData(8, "TouchCanvas")]
    public void PauseOnLevelsThreeAndEight_ShowsNoAdAndResumesTheirCanvas(int level, string canvas)
    {
        Play(level);
        // On levels 3 and 8, pausing prints no ad and leaves the driving canvas on with the
        // level's own canvas off; resuming swaps them back.
        Assert.DoesNotContain(" shows ", Run("click LevelHandeller OnPause"));
        Assert.True(Canvas("RCCCanvas"));
        Assert.False(Canvas(canvas));
        Run("click LevelHandeller OnResume");
        Assert.True(Canvas(canvas));
        Assert.False(Canvas("RCCCanvas"));
    }
}
