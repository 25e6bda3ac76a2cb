/*
 * Exercises the splash and the menu scene, scene 1, from the player's side. Each test seeds
 * PlayerPrefs and loads the scene through GameTest.Load, sends "wait" and "click" commands through
 * Run, then checks which objects are active, what was saved and what the host printed. Scene
 * changes appear only as "scene N" lines in that printed text, so timing checks look for them on
 * both sides of a deadline.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Jobs 1 to 12: the splash and the menu's rooms.</summary>
public class MenuTests : GameTest
{
    [Fact]
    public void Launch_ShowsTheSplashForOneSecondThenTheMenu()
    {
        // The one-second splash is checked on both sides: after exactly 1 s no scene 1 line has
        // appeared, and 0.04 s later it has.
        Host.Start();
        Assert.DoesNotContain("scene 1", Run("wait 1"));
        Assert.Contains("scene 1", Run("wait 0.04"));
    }

    [Fact]
    public void MenuOpening_SetsUpAdsAndShowsTheMenuAtThreeSecondsWithSoundOn()
    {
        // Sound is saved as 0 so that the last checks show opening the menu turns it back on, both
        // in PlayerPrefs and on the music source.
        var shown = Load(1, "Sound=0");
        Assert.Contains("AdMob shows banner", shown);
        Assert.True(Active("Loading"));
        Assert.False(Active("MainMenu") || Active("LevelSelection"));
        // The interstitial follows within the first second, after the banner printed by the load
        // itself.
        Assert.Contains("AdMob shows interstitial", Run("wait 1"));
        // The menu replaces the loading screen at three seconds: 1 + 1.96 = 2.96 s still leaves it
        // hidden, and 0.04 s more shows it.
        Run("wait 1.96");
        Assert.False(Active("MainMenu"));
        Run("wait 0.04");
        Assert.True(Active("MainMenu"));
        Assert.False(Active("Loading"));
        Assert.Equal(1, Pref("Sound"));
        Assert.Equal(1, Get<AudioSource>("bg_music").volume);
    }

    [Fact]
    public void SoundToggle_MutesAndSavesThenUnmutesWithAClick()
    {
        Load(1);
        // Play is clicked only for its click sound: while muted the "click" source must report
        // played=False, and after unmuting played=True.
        Run("click MainUI sound_on; click MainUI Play");
        Assert.Equal(0, Pref("Sound"));
        Assert.Equal(0, Get<AudioSource>("bg_music").volume);
        Assert.True(Active("SoundOff"));
        Assert.Contains("played=False", Show("click"));
        Run("click MainUI sound_on");
        Assert.Equal(1, Pref("Sound"));
        Assert.Equal(1, Get<AudioSource>("bg_music").volume);
        Assert.True(Active("SoundOn"));
        Assert.Contains("played=True", Show("click"));
    }

    [Fact]
    public void MenuNavigation_PlayBackQuitNoYes()
    {
        Load(1);
        // The three-second wait lets the loading screen give way before Play is pressed.
        Run("wait 3; click MainUI Play");
        Assert.True(Active("LevelSelection"));
        Assert.False(Active("MainMenu"));
        // Back returns to the main menu and quit opens its confirm panel over it; no closes only
        // the panel, while yes prints quit and sets Engine.QuitRequested.
        Run("click MainUI backFromLevlSel; click MainUI quit");
        Assert.True(Active("MainMenu") && Active("QuitPanel"));
        Run("click MainUI no");
        Assert.False(Active("QuitPanel"));
        Assert.Contains("quit", Run("click MainUI quit; click MainUI yes"));
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void StoreLinks_OpenTheirPages()
    {
        Load(1);
        // Each store button is checked only by the "open" line that the host prints with the page
        // it opens.
        Assert.Contains("open https://play.google.com/store/apps/details?id=com.example.constructionsimulator", Run("click MainUI rate_us"));
        Assert.Contains("open https://play.google.com/store/search?q=example%20studio&hl=en", Run("click MainUI more_games"));
    }

    [Fact]
    public void LevelSelection_FollowsProgressAndLoadsOnlyUnlockedLevels()
    {
        // A saved highest level of 2 unlocks levels 1 to 3: level 3's button is live and its lock
        // hidden, while level 4 stays locked.
        Load(1, "HighestLevelA1=2");
        Run("click MainUI Play; wait 0.02");
        Assert.True(Get<Button>("Level3").interactable);
        Assert.False(Get<Button>("Level4").interactable);
        Assert.False(Active("Lock3"));
        Assert.True(Active("Lock4"));
        // A locked level must load nothing even after 2.1 s, while level 3 shows the loading
        // screen, loads scene 2 within about two seconds and saves 3 as SelectLevel.
        Assert.DoesNotContain("scene 2", Run("click LevelSelection level4; wait 2.1"));
        Run("click LevelSelection level3");
        Assert.True(Active("Loading"));
        Assert.Contains("scene 2", Run("wait 2.02"));
        Assert.Equal(3, Pref("SelectLevel"));
    }

    [Fact]
    public void VehicleBrowsing_StepsThroughFiveVehiclesWithLockAndPrice()
    {
        // Owning vehicle 2 through VehicleSel2 makes the first press_left land on an owned
        // vehicle; press_left steps forward from vehicle 1 and press_right steps back.
        Load(1, "VehicleSel2=1");
        Run("click VehicleSelection press_left");
        Assert.True(Active("Vehicle2") && Active("PaintButton"));
        Assert.False(Active("Vehicle1") || Active("CarLock") || Active("Unlock"));
        Run("click VehicleSelection press_left");
        // Vehicle 3 is unowned, so the lock and the unlock button show instead of the paint
        // button, along with its 3000-coin price.
        Assert.True(Active("Vehicle3") && Active("CarLock") && Active("Unlock"));
        Assert.False(Active("PaintButton"));
        Assert.Equal("3000", Get<Text>("coin_value").text);
        Run("click VehicleSelection press_left; click VehicleSelection press_left");
        // Vehicle 5 is the last one and disables Left; four press_right steps return to vehicle 1,
        // which disables Right.
        Assert.True(Active("Vehicle5"));
        Assert.False(Get<Button>("Left").interactable);
        Run("click VehicleSelection press_right; click VehicleSelection press_right; click VehicleSelection press_right; click VehicleSelection press_right");
        Assert.True(Active("Vehicle1") && Active("PaintButton"));
        Assert.False(Get<Button>("Right").interactable);
        // Browsing alone saves nothing, so VehicleSelection is still 0.
        Assert.Equal(0, Pref("VehicleSelection"));
    }

    [Fact]
    public void VehiclePurchase_TakesTheCoinsOrShowsTheCoinBar()
    {
        // Worked: 3500 coins buy vehicle 3 at 3000, leaving 500 in PlayerPrefs and on the coin
        // text. Vehicle 4 costs 5000, so the second unlock changes nothing, shows the coin bar,
        // and the bar is gone again two seconds later.
        Load(1, "TotalCoins=3500");
        Run("click VehicleSelection press_left; click VehicleSelection press_left; click VehicleSelection unlock");
        Assert.Equal(1, Pref("VehicleSel3"));
        Assert.Equal(500, Pref("TotalCoins"));
        Assert.Equal("500", Get<Text>("Coin_text").text);
        Assert.False(Active("CarLock") || Active("Unlock"));
        Run("click VehicleSelection press_left; click VehicleSelection unlock");
        Assert.Equal(0, Pref("VehicleSel4"));
        Assert.Equal(500, Pref("TotalCoins"));
        Assert.True(Active("CoinBar"));
        Run("wait 2");
        Assert.False(Active("CoinBar"));
    }

    [Fact]
    public void VehicleChoice_LoadsThePlaySceneAfterAnAdAndBackReturns()
    {
        Load(1, "VehicleSel2=1");
        Run("click VehicleSelection no");
        Assert.False(Active("VideoPanel"));
        // Selecting owned vehicle 2 shows the vehicle loading screen, prints an ad within 0.1 s
        // and loads scene 2 within a further second, saving the zero-based index 1 as
        // VehicleSelection.
        Run("click VehicleSelection press_left; click VehicleSelection VehicleSelSelect");
        Assert.True(Active("VehicleLoading"));
        Assert.Contains(" shows ", Run("wait 0.1"));
        Assert.Contains("scene 2", Run("wait 1"));
        Assert.Equal(1, Pref("VehicleSelection"));

        // A fresh load checks the back button on its own: it swaps the vehicle room for level
        // selection.
        Load(1);
        Run("click VehicleSelection backToLevel");
        Assert.True(Active("LevelSelection"));
        Assert.False(Active("VehRoom"));
    }

    [Fact]
    public void ColourRoom_PreviewsColoursOnTheChosenVehicleAndResetsAnUnownedOne()
    {
        Load(1);
        // The colour room opens for the vehicle on show, here vehicle 2, which starts in colour 1;
        // the vehicle room and its backdrop are hidden.
        Run("click VehicleSelection press_left; click VehicleSelection ToColor_Room; wait 0.02");
        Assert.True(Active("ColorRoom") && Active("ColorBG") && Active("Car2Color1"));
        Assert.False(Active("VehRoom") || Active("VehicleBG"));
        // Colour 3 is not owned: it is previewed on the car with its button highlighted, and a
        // lock and its 1500-coin price are shown.
        Run("click ColorRoomScript color3");
        Assert.True(Active("Car2Color3") && Active("ColorButton3") && Active("CarLock"));
        Assert.False(Active("Car2Color1") || Active("ColorButton1"));
        Assert.Equal("1500", Get<Text>("coin_value").text);
        // Going back drops the unowned preview in favour of colour 1, saves ColorSelection as 1
        // and disables the colour script.
        Run("click ColorRoomScript backtoVeh_Room");
        Assert.True(Active("VehRoom") && Active("Car2Color1"));
        Assert.Equal(1, Pref("ColorSelection"));
        Assert.False(Get<Color_Selection>("ColorRoomScript").enabled);
    }

    [Fact]
    public void ColourPurchase_TakesTheCoinsOrShowsTheCoinBar()
    {
        // Worked: 1200 coins buy colour 2 at 1000, leaving 200. Colour 3 at 1500 is then out of
        // reach, so the coin bar shows until it hides within two seconds.
        Load(1, "TotalCoins=1200");
        Run("click VehicleSelection ToColor_Room; wait 0.02; click ColorRoomScript color2; click ColorRoomScript unlockColor");
        Assert.Equal(1, Pref("ColorSel2"));
        Assert.Equal(200, Pref("TotalCoins"));
        Assert.Equal("200", Get<Text>("Coin_text").text);
        Run("click ColorRoomScript color3; click ColorRoomScript unlockColor");
        Assert.Equal(0, Pref("ColorSel3"));
        Assert.True(Active("CoinBar"));
        Run("wait 2");
        Assert.False(Active("CoinBar"));
    }

    [Fact]
    public void ColourChoice_AnOwnedColourGoesOnToPlay()
    {
        // With colour 2 owned, choosing it saves SelectedColor as 2 and goes on to the play scene
        // the same way a vehicle choice does.
        Load(1, "ColorSel2=1");
        Run("click VehicleSelection ToColor_Room; wait 0.02; click ColorRoomScript color2; click ColorRoomScript ColorSelSelect");
        Assert.Equal(2, Pref("SelectedColor"));
        Assert.True(Active("VehicleLoading"));
        Assert.Contains("scene 2", Run("wait 1.1"));
    }
}
