// The Splash scene's briefing, story, buttons and tank, through the host's commands.
using UnityEngine;
using Xunit;

public class SplashTests
{
    [Fact]
    public void BriefingNamesTheFlylandAndLocksFrom20()
    {
        // Constructed directly, Game stays on the Splash, and one frame draws the briefing for
        // index 14.
        using (Game game = new Game(14))
        {
            game.Run("frames 1");
            Assert.EndsWith("named Avarice Airport", Game.Drawn("Window 0", "The Flyland Wars").text);
            Assert.StartsWith("AVARICE AIRPORT:", Game.Drawn("Label", "").text);
        }
        // From index 20 on, the briefing names the flyland "Locked" and asks for a key.
        using (Game game = new Game(20))
        {
            game.Run("frames 1");
            Assert.EndsWith("named Locked", Game.Drawn("Window 0", "The Flyland Wars").text);
            Assert.StartsWith("LOCKED:  Purchase the key", Game.Drawn("Label", "").text);
        }
    }

    [Fact]
    public void StoryOpensWithMusicFadingAndFire2ClosesIt()
    {
        using (Game game = new Game(0))
        {
            // On the Splash the music plays from the Main Camera, not the Flier, and after 10
            // frames its volume is 0.25.
            AudioSource music = (AudioSource)Game.Find("Main Camera").GetComponent(typeof(AudioSource));
            game.Run("frames 10");
            Assert.Equal(0.25f, music.volume);

            // Opening the story shows three text areas and fades the volume to 0 within 60 frames,
            // while the clip keeps playing.
            Assert.Contains("Clicked \"Read the story\"", game.Run("click 50 35"));
            game.Run("frames 60");
            Assert.StartsWith("The story is in three blocks", Game.Drawn("Window 1", "").text);
            Assert.Equal(3, GUI.LastPass.FindAll(e => e.kind == "TextArea").Count);
            Assert.StartsWith("CONTINUED FROM ABOVE", GUI.LastPass.FindLast(e => e.kind == "TextArea").text);
            Assert.Equal(0f, music.volume);
            Assert.True(music.isPlaying);

            // A right click closes the story, and the volume is back at 0.25 within 60 frames.
            game.Run("rclick", "frames 60");
            Assert.NotNull(Game.Drawn("Window 0", "The Flyland Wars"));
            Assert.Equal(0.25f, music.volume);
        }
    }

    [Fact]
    public void GoLoadsTheIndexedFlylandOnly()
    {
        using (Game game = new Game(5))
        {
            // Go loads the scene named by the index. For 20 no such scene exists, so nothing loads
            // and the Splash stays.
            Assert.Contains("Loaded scene 5.", game.Run("click 500 35"));
        }
        using (Game game = new Game(20))
        {
            Assert.Contains("No scene named \"20\": nothing loads.", game.Run("click 500 35"));
            Assert.Equal("Splash", Application.loadedLevelName);
        }
    }

    [Fact]
    public void QuitButtonAndEscapeQuit()
    {
        using (Game game = new Game(0))
        {
            // Both the Quit button and the Escape key stop the host, which shows as Running
            // turning false.
            Assert.Contains("Quit.", game.Run("click 950 35"));
            Assert.False(game.Host.Running);
        }
        using (Game game = new Game(0))
        {
            game.Run("frames 2");
            Assert.True(game.Host.Running);
            game.Run("key escape");
            Assert.False(game.Host.Running);
        }
    }

    [Fact]
    public void TankHumsAndRollsOnTheSplash()
    {
        using (Game game = new Game(0))
        {
            game.Run("frames 50");
            GameObject tank = Game.Find("Tank");
            AudioSource hum = (AudioSource)tank.GetComponent(typeof(AudioSource));
            Assert.True(hum.isPlaying);
            Assert.Equal("TankHum", hum.clip.name);
            // After 50 frames the tank hums and its z is below 21, that is 25 - 4.
            Assert.True(tank.transform.position.z < 25 - 4);
        }
    }
}
