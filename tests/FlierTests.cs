// On a flyland: the flier, its flares, the spheres, fireballs, effects, the scene set-up and the
// path recording, through the host's commands.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Every test but two loads flyland 0. One of the others builds Game(0) and one loads an indoors
/// scene. State is read from static fields such as sctFly.sfltSpeed and sctFight.sintEnemyCount,
/// and by counting objects by name.
/// </summary>
public class FlierTests
{
    private static Transform Flier => Game.Find("Flier").transform;

    /// <summary>
    /// A floating sphere with a sctBalloon script, used as a mark a flare can remove. Gravity is
    /// off, so it stays where it is placed.
    /// </summary>
    private static GameObject Balloon(Vector3 position)
    {
        GameObject balloon = GameObject.CreatePrimitive(PrimitiveType.Sphere);
        balloon.name = "Target";
        balloon.transform.position = position;
        balloon.AddComponent<Rigidbody>().useGravity = false;
        balloon.AddComponent<sctBalloon>();
        return balloon;
    }

    [Fact]
    public void WheelSetsSpeedMouseSteersAndTheStatusTells()
    {
        using (Game game = Game.Flyland(0))
        {
            Assert.Equal("0", sctFly.sstrHeading);
            // After 50 frames at speed 50 the status line shows the flier at height 30, still at x
            // 0, with z near -149 and Distance 152.
            game.Run("wheel 5", "frames 50");
            Assert.Equal(50, sctFly.sfltSpeed, 3);
            Assert.Equal(-149, sctFly.svecXYZ.z, 0);
            Assert.Equal("Speed 50    Distance 152    X,Y,Z 0, 30, -149", sctFly.sstrFly);

            // A pointer 256 right of centre turns the flier to yaw 22.5 within 25 frames. svecXYZ
            // must equal the transform position exactly, and the heading text only has to lie
            // between 20 and 30.
            game.Run("mouse 768 384", "frames 25");
            Assert.Equal(22.5f, Flier.eulerAngles.y, 1);
            Assert.True(sctFly.svecXYZ.x > 0);
            Assert.Equal(sctFly.svecXYZ, Flier.position);
            Assert.InRange(int.Parse(sctFly.sstrHeading), 20, 30);

            // A single middle click stops the flier, and the pointer back at centre keeps it from
            // turning.
            game.Run("mouse 512 384", "mclick", "frames 50");
            Assert.Equal(0, sctFly.sfltSpeed);
            Assert.StartsWith("Speed 0 ", sctFly.sstrFly);
        }
    }

    [Fact]
    public void DoubleWheelClickHidesAndShowsTheHud()
    {
        using (Game game = Game.Flyland(0))
        {
            // Two middle clicks in a row hide the HUD: the status text is empty and only one GUI
            // element is drawn.
            game.Run("mclick", "mclick", "frames 1");
            Assert.Equal("", sctFly.sstrFly);
            Assert.Single(GUI.LastPass);
            // Clicks 50 frames apart count as single clicks, so the HUD stays hidden. A quick pair
            // brings it back, with Window 0 drawn again.
            game.Run("mclick", "frames 50", "mclick", "frames 1");
            Assert.Equal("", sctFly.sstrFly);
            game.Run("mclick", "mclick", "frames 1");
            Assert.StartsWith("Speed 0", sctFly.sstrFly);
            Assert.NotNull(Game.Drawn("Window 0", ""));
        }
    }

    [Fact]
    public void ThrownFlareReachesTwentyMetresAheadOnly()
    {
        using (Game game = Game.Flyland(0))
        {
            // A click at the centre throws one flare that removes the balloon 20 ahead within a
            // single frame. The balloon only 2 ahead is left, so the flare acts at that distance
            // and not along the way.
            GameObject ahead = Balloon(Flier.position + Vector3.forward * 20);
            GameObject near = Balloon(Flier.position + Vector3.forward * 2);
            game.Run("click 512 384", "frames 1");
            Assert.True(ahead == null);
            Assert.False(near == null);
            Assert.Equal(1, Game.Count("Flare(Clone)"));
        }
    }

    [Fact]
    public void DroppedFlareKeepsTheFliersMomentum()
    {
        using (Game game = Game.Flyland(0))
        {
            game.Run("wheel 5", "frames 1");
            // The flier is already moving at 50. The balloon sits 30 ahead and 2 below, out of a
            // thrown flare's reach.
            GameObject ahead = Balloon(Flier.position + Vector3.forward * 30 + Vector3.up * -2);
            // A right click drops a flare that keeps the flier's forward speed of 50. It has not
            // reached the balloon after 10 frames and has after 40 more.
            game.Run("rclick", "frames 10");
            GameObject flare = Game.Find("Flare(Clone)");
            Assert.Equal(50, flare.rigidbody.velocity.z, 1);
            Assert.False(ahead == null);
            game.Run("frames 40");
            Assert.True(ahead == null);
        }
    }

    [Fact]
    public void SpheresCountAsEnemiesHomeInAndFireballsHomeOnTheFlier()
    {
        using (Game game = Game.Flyland(0))
        {
            // Three spheres start between 1000 and 10000 high and make up the three enemies. Over
            // 50 frames the first one closes 20 on the flier, to the nearest unit.
            GameObject[] spheres = Engine.Objects.Where(o => o.name == "Sphere").ToArray();
            Assert.Equal(3, spheres.Length);
            Assert.Equal(3, sctFight.sintEnemyCount);
            Assert.All(spheres, s => Assert.InRange(s.transform.position.y, 1000, 10000));
            float before = Vector3.Distance(spheres[0].transform.position, Flier.position);
            game.Run("frames 50");
            Assert.Equal(before - 20, Vector3.Distance(spheres[0].transform.position, Flier.position), 0);

            // Sixty above the flier, the sphere fires nothing for 100 frames. The loop then waits
            // frame by frame for its first fireball.
            spheres[0].transform.position = Flier.position + new Vector3(0, 60, 0);
            game.Run("frames 100");
            Assert.Equal(0, Game.Count("Fireball(Clone)"));
            while (Game.Count("Fireball(Clone)") == 0)
            {
                game.Run("frames 1");
            }
            GameObject fireball = Game.Find("Fireball(Clone)");
            float start = Vector3.Distance(fireball.transform.position, Flier.position);
            game.Run("frames 50");
            // The fireball must close 6.6 plus 0.5 in 50 frames, to the nearest unit.
            Assert.Equal(start - 6.6f - 0.5f, Vector3.Distance(fireball.transform.position, Flier.position), 0);
            // After 100 more frames the fireball has reached the flier, while the sphere holds
            // about 16 away.
            game.Run("frames 100");
            Assert.Equal(0, Vector3.Distance(fireball.transform.position, Flier.position), 1);
            Assert.Equal(16, Vector3.Distance(spheres[0].transform.position, Flier.position), 1);
        }
    }

    [Fact]
    public void FlaredSphereFallsFiresNoMoreAndCountsOnce()
    {
        using (Game game = Game.Flyland(0))
        {
            GameObject sphere = Game.Find("Sphere");
            sphere.transform.position = Flier.position + new Vector3(0, 0, 20);
            game.Run("click 512 384", "frames 1");
            // The sphere 20 ahead is in the click's flare range and also gets Flared by hand, yet
            // the enemy count drops only once, from 3 to 2. The HUD label, one small explosion, a
            // smoke trail and small flames follow.
            sphere.SendMessage("Flared");
            Assert.Equal(2, sctFight.sintEnemyCount);
            Assert.Equal("Enemies: 2  Nuisances: 0", Game.Drawn("Label", "Enemies").text);
            Assert.Equal(1, Game.Count("SmallExplosion(Clone)"));
            Assert.NotNull(sphere.transform.Find("SmokeTrail(Clone)"));
            Assert.NotNull(sphere.transform.Find("SmallFlames(Clone)"));

            // A flared sphere falls more than 10 in 200 frames and fires no fireball.
            float height = sphere.transform.position.y;
            game.Run("frames 200");
            Assert.True(sphere.transform.position.y < height - 10);
            Assert.Equal(0, Game.Count("Fireball(Clone)"));

            // By 300 frames the small explosion is gone and the small flames are no longer under
            // the sphere.
            game.Run("frames 100");
            Assert.Equal(0, Game.Count("SmallExplosion(Clone)"));
            Assert.Null(sphere.transform.Find("SmallFlames(Clone)"));

            // Reloading scene 0 clears the enemy count at once. The spheres count themselves again
            // after one frame.
            game.Host.Load("0");
            Assert.Equal(0, sctFight.sintEnemyCount);
            game.Run("frames 1");
            Assert.Equal(3, sctFight.sintEnemyCount);
        }
    }

    [Fact]
    public void FireballFallsAfterTenSecondsAndAnyCollisionEndsIt()
    {
        using (Game game = Game.Flyland(0))
        {
            // The fireball prefab is taken from the sphere's script. One copy starts far up at
            // 5000 and one at (0, 31, -200), close to the flier's height of 30.
            GameObject prefab = ((sctSphereInstance)Game.Find("Sphere").GetComponent("sctSphereInstance")).pgobFireball;
            GameObject high = (GameObject)UnityEngine.Object.Instantiate(prefab, new Vector3(0, 5000, 0), Quaternion.identity);
            GameObject low = (GameObject)UnityEngine.Object.Instantiate(prefab, new Vector3(0, 31, -200), Quaternion.identity);
            // The high fireball stays kinematic through 495 frames and falls by 505, bracketing
            // the ten seconds in the test's name. The low one is gone by then, ended by a
            // collision.
            game.Run("frames 495");
            Assert.True(high.rigidbody.isKinematic);
            game.Run("frames 10");
            Assert.False(high.rigidbody.isKinematic);
            Assert.True(low == null);
            // The falling fireball still exists after 700 frames and is gone after 800.
            game.Run("frames 200");
            Assert.False(high == null);
            game.Run("frames 100");
            Assert.True(high == null);
        }
    }

    [Fact]
    public void SplashExplosionIsRemovedAfterItsTime()
    {
        // Game(0) without Flyland still makes a SmallExplosion within 100 frames, and it is
        // removed within 60 more.
        using (Game game = new Game(0))
        {
            game.Run("frames 100");
            Assert.Equal(1, Game.Count("SmallExplosion(Clone)"));
            game.Run("frames 60");
            Assert.Equal(0, Game.Count("SmallExplosion(Clone)"));
        }
    }

    [Fact]
    public void SceneSetUpSetsFogAndAddsTheBaseUnlessScaledHigh()
    {
        // Set-up turns fog on in colour (0.5, 0.5, 0.6) and scales Base to (512, 2, 512). Neither
        // sctFog nor sctTerrain is found on its object afterwards.
        using (Game game = Game.Flyland(0))
        {
            Assert.True(RenderSettings.fog);
            Assert.Equal(new Color(0.5f, 0.5f, 0.6f), RenderSettings.fogColor);
            Assert.Null(Game.Find("Fog").GetComponent(typeof(sctFog)));
            Assert.Equal(new Vector3(512, 2, 512), Game.Find("Base").transform.localScale);
            Assert.Null(Game.Find("Terrain").GetComponent(typeof(sctTerrain)));
        }
        foreach (float height in new[] { 2f, 3f })
        {
            // An indoors scene whose Terrain has y scale 2 or 3 and a sctTerrain gets no Base.
            Engine.Load("indoors", () => new GameObject("Terrain") { transform = { localScale = new Vector3(1, height, 1) } }.AddComponent<sctTerrain>());
            Assert.Null(Game.Find("Base"));
        }
    }

    [Fact]
    public void PathIsRecordedAtGroundLevelAndSaved()
    {
        // PathData.txt appears in the current directory, so the test works in a fresh temporary
        // folder. The finally block restores the directory and deletes the folder even when an
        // assert fails.
        string folder = Directory.CreateTempSubdirectory().FullName;
        string here = Environment.CurrentDirectory;
        Environment.CurrentDirectory = folder;
        try
        {
            using (Game game = Game.Flyland(0))
            {
                // Comma starts recording and period stops and saves. At wheel 10 for 120 frames,
                // three points are kept, 102 apart along z, each with y 0 rather than the flight
                // height of 30.
                game.Run("wheel 10", "key comma", "frames 120", "key period", "frames 1");
                Assert.Equal("(0.000, 0.000, -196.000)\n(0.000, 0.000, -94.000)\n(0.000, 0.000, 8.000)", File.ReadAllText(Path.Combine(folder, "PathData.txt")));

                // At (1000, 30, 0) a five-frame recording keeps no point, so saving reports an
                // empty array in the output Run returns.
                Flier.position = new Vector3(1000, 30, 0);
                Assert.Contains("Array is empty.", game.Run("key comma", "frames 5", "key period", "frames 1"));
            }
        }
        finally
        {
            Environment.CurrentDirectory = here;
            Directory.Delete(folder, true);
        }
    }
}
