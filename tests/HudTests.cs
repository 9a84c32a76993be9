// A flyland's heads-up display: its bars, buttons, vision, fog and shadows, through the host's
// commands.
using System.IO;
using UnityEngine;
using Xunit;

public class HudTests
{
    /// <summary>
    /// Looks the Flier up again on each read, so it returns the AudioSource of whichever Game is
    /// open at that moment.
    /// </summary>
    private static AudioSource Music => (AudioSource)Game.Find("Flier").GetComponent(typeof(AudioSource));

    [Fact]
    public void HudDrawsBarsHelpAndCreditsOverLeave()
    {
        using (Game game = Game.Flyland(0))
        {
            // An empty prefix matches any text, so Drawn returns the first entry of that kind in
            // the last GUI pass.
            Assert.NotNull(Game.Drawn("Window 0", ""));
            Assert.Equal("Enemies: 3  Nuisances: 0", Game.Drawn("Label", "Enemies").text);
            // The distance 202 agrees with the start position (0, 30, -200): its length is the
            // square root of 40900, about 202.2.
            Assert.Equal("0 degrees to Center    Speed 0    Distance 202    X,Y,Z 0, 30, -200", Game.Drawn("Label", "0 degrees").text);
            Assert.StartsWith("STRAIGHT-AHEAD MARK", Game.Drawn("Label", "STRAIGHT").text);
            Assert.NotNull(Game.Drawn("Button", "No Help"));
            Assert.Null(Game.Drawn("Window 5", ""));

            // Window 5 is absent until the mouse rests near the top right corner. The credits are
            // expected as the last Label of that pass.
            game.Run("mouse 900 10", "frames 1");
            Assert.NotNull(Game.Drawn("Window 5", ""));
            Assert.StartsWith("Thanks to StarsProducts for the flares.  Thanks to Jack Norworth", GUI.LastPass.FindLast(e => e.kind == "Label").text);

            // The click at 40, 10 hides help. The straight-ahead text goes away and the button's
            // label changes from "No Help" to "Help".
            game.Run("click 40 10", "frames 1");
            Assert.Null(Game.Drawn("Label", "STRAIGHT"));
            Assert.NotNull(Game.Drawn("Button", "Help"));
        }
        // A fresh game in flyland 3 draws no straight-ahead text at all.
        using (Game game = Game.Flyland(3))
        {
            Assert.Null(Game.Drawn("Label", "STRAIGHT"));
        }
    }

    /// <summary>
    /// Each row maps a frame rate to the single mark expected as the first entry of the GUI pass.
    /// From 100 down to 10 frames per second, the marks run through the four rows' symbols.
    /// </summary>
    [Theory]
    [InlineData(100, "*")]
    [InlineData(60, "'")]
    [InlineData(20, "^")]
    [InlineData(10, "`")]
    public void CentreMarkIsGradedByFrameRate(int framesPerSecond, string mark)
    {
        using (Game game = Game.Flyland(0))
        {
            // Two frames run after the rate is set, and the mark is read from that second pass.
            game.Run("fps " + framesPerSecond, "frames 2");
            Assert.Equal(mark, GUI.LastPass[0].text);
        }
    }

    [Fact]
    public void PauseStopsAndResumesTime()
    {
        using (Game game = Game.Flyland(0))
        {
            // The button at 110, 10 toggles pause and sets timeScale to 0. The wheel input in the
            // paused frames must leave both Time.time and the flier's z at -200.
            game.Run("click 110 10", "frames 20");
            float paused = Time.time;
            Assert.Equal(0, Time.timeScale);
            game.Run("wheel 5", "frames 20");
            Assert.Equal(paused, Time.time);
            Assert.Equal(-200, sctFly.svecXYZ.z);
            Assert.NotNull(Game.Drawn("Button", "Unpause"));

            // The same button resumes. timeScale returns to 1, and time and position move on
            // again.
            game.Run("click 110 10", "frames 20");
            Assert.Equal(1, Time.timeScale);
            Assert.True(Time.time > paused);
            Assert.True(sctFly.svecXYZ.z > -200);
        }
    }

    [Fact]
    public void MusicChoiceTogglesTheClipAndIsKeptAcrossRuns()
    {
        // The file is made here and handed to Game, so Game does not own it. It survives the first
        // Dispose, the second run reads it, and it is deleted at the end.
        string prefs = Path.GetTempFileName();
        using (Game game = Game.Flyland(0, prefs))
        {
            Assert.True(Music.isPlaying);
            Assert.Equal("themesong", Music.clip.name);
            game.Run("click 370 10", "frames 1");
            Assert.False(Music.isPlaying);
            Assert.Equal(0, PlayerPrefs.GetInt("Music"));
        }
        // Music stays off because the stored choice of 0 was written in the first run.
        using (Game game = Game.Flyland(0, prefs))
        {
            Assert.False(Music.isPlaying);
            Assert.NotNull(Game.Drawn("Button", "Music"));
            game.Run("click 370 10", "frames 1");
            Assert.True(Music.isPlaying);
            Assert.Equal(1, PlayerPrefs.GetInt("Music"));
        }
        File.Delete(prefs);
    }

    [Fact]
    public void EmergencyRecalibrateLevelsTheFlierAndClearsTheFlag()
    {
        using (Game game = Game.Flyland(0))
        {
            // Holding the mouse off centre for 30 frames tilts the flier before the recalibrate
            // button at 240, 10 raises the flag.
            game.Run("mouse 900 100", "frames 30", "click 240 10");
            Assert.True(sctFly.sbooEmergencyRecalibrate);
            Vector3 tilted = Game.Find("Flier").transform.eulerAngles;
            Assert.NotEqual(0, tilted.x);

            // One centred frame must zero pitch and roll to three places, keep the heading, and
            // clear the flag.
            game.Run("mouse 512 384", "frames 1");
            Vector3 level = Game.Find("Flier").transform.eulerAngles;
            Assert.Equal(0, level.x, 3);
            Assert.Equal(0, level.z, 3);
            Assert.Equal(tilted.y, level.y, 3);
            Assert.False(sctFly.sbooEmergencyRecalibrate);
        }
    }

    [Fact]
    public void LeaveLoadsTheSplashUnlessLeavingIsBarred()
    {
        using (Game game = Game.Flyland(7))
        {
            Assert.Contains("Loaded scene Splash.", game.Run("click 950 10", "frames 1"));
            // One more frame lets the Splash draw its briefing, which still names flyland 7.
            game.Run("frames 1");
            Assert.EndsWith("named Pool Party", Game.Drawn("Window 0", "The Flyland Wars").text);
        }
        using (Game game = Game.Flyland(7))
        {
            // This is set after construction, because Game's constructor resets it to false.
            sctGUI.sbooGUICannotLeave = true;
            game.Run("click 950 10", "frames 5");
            Assert.True(sctFly.sbooCannotLeave);
            Assert.Equal("7", Application.loadedLevelName);
            // Game's constructor does not reset this static, so it is cleared here for later
            // tests.
            sctFly.sbooCannotLeave = false;
        }
    }

    [Fact]
    public void DoubleRightClickCyclesVisionAndQuoteTogglesFog()
    {
        using (Game game = Game.Flyland(0))
        {
            Light sun = Game.Find("Directional Light").light;
            // Two right clicks together count as one double click and move vision from 0 to 1. At
            // setting 1, infrared is on, the ambient light is black and the sun is off.
            game.Run("rclick", "rclick", "frames 1");
            Assert.Equal(1, sctGUI.sintVisionSetting);
            Assert.True(sctGUI.sbooIRSee);
            Assert.Equal(Color.black, RenderSettings.ambientLight);
            Assert.False(sun.enabled);

            // Right clicks 50 frames apart are not paired, so the setting stays at 1.
            game.Run("frames 50", "rclick", "frames 50", "rclick", "frames 1");
            Assert.Equal(1, sctGUI.sintVisionSetting);

            game.Run("rclick", "rclick", "frames 1");
            Assert.Equal(2, sctGUI.sintVisionSetting);
            Assert.Equal(new Color(0.25f, 0.5f, 0), RenderSettings.ambientLight);
            Assert.False(sctGUI.sbooIRSee);

            // From 2 the cycle wraps back to 0, with grey ambient light and the sun back on.
            game.Run("rclick", "rclick", "frames 1");
            Assert.Equal(0, sctGUI.sintVisionSetting);
            Assert.Equal(new Color(0.4f, 0.4f, 0.4f), RenderSettings.ambientLight);
            Assert.True(sun.enabled);

            Assert.True(RenderSettings.fog);
            game.Run("key quote");
            Assert.False(RenderSettings.fog);
            game.Run("key quote");
            Assert.True(RenderSettings.fog);
        }
    }

    [Fact]
    public void ShadowsDropWithTheFrameRateOnlyWhileTheHudIsHidden()
    {
        using (Game game = Game.Flyland(0))
        {
            Light sun = Game.Find("Directional Light").light;
            // While the HUD shows, the rate is held at 999.999 and shadows stay None, even at 40
            // frames per second.
            game.Run("fps 40", "frames 250");
            Assert.Equal(LightShadows.None, sun.shadows);
            Assert.Equal(999.999f, sctGUI.sfltFrameRate);

            // Two middle clicks hide the HUD. After that, 100 frames per second gives Soft
            // shadows, 40 gives Hard and 20 gives None.
            game.Run("fps 100", "mclick", "mclick", "frames 250");
            Assert.Equal(LightShadows.Soft, sun.shadows);

            game.Run("fps 40", "frames 250");
            Assert.Equal(40, sctGUI.sfltFrameRate, 2);
            Assert.Equal(LightShadows.Hard, sun.shadows);

            game.Run("fps 20", "frames 250");
            Assert.Equal(LightShadows.None, sun.shadows);

            // After shadows have dropped to None, showing and hiding the HUD and running at 100
            // frames per second leaves them at None, not the Soft of the first run.
            game.Run("mclick", "mclick", "fps 100", "frames 10", "mclick", "mclick", "frames 250");
            Assert.Equal(LightShadows.None, sun.shadows);
        }
    }
}
