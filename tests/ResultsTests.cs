/*
 * Plays the results scene, scene 3, three times in one test, setting the static
 * level_handelling.IsComplete before each load to choose the win or fail panel. A win on level 3
 * over a saved highest of 2 saves 3 and prints an ad. Restart reloads the play scene, the fail
 * panel's next returns to level selection without an interstitial, and menu returns to the menu's
 * loading screen.
 */
using UnityEngine;
using Xunit;

/// <summary>Job 31, the results scene.</summary>
public class ResultsTests : GameTest
{
    [Fact]
    public void Results_ShowTheWinPanelWithProgressOrTheFailPanelAndTheButtonsWork()
    {
        level_handelling.IsComplete = true;
        Assert.Contains(" shows ", Load(3, "SelectLevel=3 HighestLevelA1=2 Sound=1"));
        Assert.True(Active("LevelComplete") && !Active("LevelFail"));
        Assert.Equal(3, Pref("HighestLevelA1"));
        Run("click LevelEnd Restart");
        Assert.True(Active("LevelLoad"));
        Assert.Contains("played=True", Show("Click"));
        Assert.Contains("scene 2", Run("wait 1"));

        level_handelling.IsComplete = false;
        Load(3);
        Assert.True(Active("LevelFail") && !Active("LevelComplete"));
        Run("click LevelEnd next; wait 1; wait 0.02");
        Assert.True(Active("LevelSelection") && !Active("Loading"));
        Assert.DoesNotContain("interstitial", Run("wait 1.5"));

        Load(3);
        Assert.Contains("scene 1", Run("click LevelEnd menu; wait 1"));
        Run("wait 0.02");
        Assert.True(Active("Loading") && !Active("LevelSelection"));
    }
}
