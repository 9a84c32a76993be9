// Flyland 14, Avarice Airport: the fighters, the cargo and the balloon fight,
// through the host's commands.
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test starts from Airport(). The game state is read through static fields of the scripts,
/// such as sctFight.sintNuisanceCount and sctCargo.saryCrates, and through objects found by name.
/// </summary>
public class AirportTests
{
    private static GameObject Leader => Game.Find("Leader");
    private static GameObject Wingman => Game.Find("Wingman");

    private static AudioSource Sound(GameObject gameObject) => (AudioSource)gameObject.GetComponent(typeof(AudioSource));

    /// <summary>
    /// Hovering at (900, 10) for one frame must make the last drawn GUI text the aircraft credit.
    /// The pointer then goes to 512, 384, the point the steering test in FlierTests uses for flying
    /// straight, and 50 frames run before the test takes over.
    /// </summary>
    private static Game Airport()
    {
        Game game = Game.Flyland(14);
        Assert.StartsWith("Thanks to TrueVision3D for the aircraft", Texts(game, "mouse 900 10").Last());
        game.Run("mouse 512 384", "frames 50");
        return game;
    }

    /// <summary>
    /// Runs the command and then one extra frame, and returns the texts of the elements
    /// GUI.LastPass holds, in the order it lists them.
    /// </summary>
    private static string[] Texts(Game game, string command)
    {
        game.Run(command, "frames 1");
        return GUI.LastPass.Select(e => e.text).ToArray();
    }

    [Fact]
    public void FightersTakeOffAlongTheLitRunwayWhenTheFlierComesNear()
    {
        using (Game game = Airport())
        {
            // The airport starts with a nuisance count of 2. Leader and Wingman are the two
            // fighters the test follows.
            Assert.Equal(2, sctFight.sintNuisanceCount);
            Vector3 start = Leader.transform.position;
            float heading = Leader.transform.eulerAngles.y;
            // A heading of 45 or 225 selects the RunwayLight0927 pair and any other heading the
            // RunwayLight1836 pair. Both the A and B lights of the chosen pair must be shown, and
            // the wingman must face the same way.
            string runway = heading == 45 || heading == 225 ? "RunwayLight0927" : "RunwayLight1836";
            Assert.True(Game.Find(runway + "A").renderer.enabled && Game.Find(runway + "B").renderer.enabled);
            Assert.Equal(heading, Wingman.transform.eulerAngles.y);
            // With the flier still far away, 100 frames must leave the leader exactly where it
            // stood.
            game.Run("frames 100");
            Assert.Equal(start, Leader.transform.position);

            // Putting the flier 30 above the leader is what starts the take-off.
            Game.Find("Flier").transform.position = start + new Vector3(0, 30, 0);
            game.Run("frames 100");
            Assert.Equal("FeisarLaunch1", Sound(Leader).clip.name);
            Vector3 run = Leader.transform.position - start;
            // The run's direction in degrees comes from Atan2(x, z), which lies in -180 to 180, so
            // 360 is added for headings past 180. Example: heading 225 runs along (-1, 0, -1),
            // Atan2 gives -135, plus 360 is 225. It is compared to whole degrees.
            Assert.Equal(heading, Mathf.Atan2(run.x, run.z) * Mathf.Rad2Deg + (heading > 180 ? 360 : 0), 0);
            Assert.True(Wingman.transform.position != new Vector3(-10, 0.5f, -10));

            // After 1500 more frames the leader has climbed above 100, is kinematic and plays
            // FeisarB. No nuisance was lost on the way.
            game.Run("frames 1500");
            Assert.Equal("FeisarB", Sound(Leader).clip.name);
            Assert.True(Leader.rigidbody.isKinematic);
            Assert.True(Leader.transform.position.y > 100);
            Assert.Equal(2, sctFight.sintNuisanceCount);
        }
    }

    [Fact]
    public void FlaredFighterDiesInFlamesAndFallsOnce()
    {
        using (Game game = Airport())
        {
            // Flared is sent twice so that the second call is shown to change nothing: the count
            // drops only from 2 to 1.
            Leader.SendMessage("Flared");
            Leader.SendMessage("Flared");
            Assert.Equal(1, sctFight.sintNuisanceCount);
            Assert.Equal("Explosion", Sound(Leader).clip.name);
            Assert.True(Leader.transform.Find("LargeFlames(Clone)").particleEmitter.emit);
            // Right after being flared, the leader still sits at height 0.5, checked to one
            // decimal place.
            Assert.Equal(0.5f, Leader.transform.position.y, 1);
            // Texts adds one frame of its own, so two frames run before the label starting with
            // Enemies is read.
            Assert.Equal("Enemies: 3  Nuisances: 1", Texts(game, "frames 1").First(t => t.StartsWith("Enemies")));

            // A model without its red nav light still burns out.
            GameObject bare = GameObject.CreatePrimitive(PrimitiveType.Cube);
            bare.AddComponent<Rigidbody>();
            bare.AddComponent<AudioSource>();
            foreach (string light in new[] { "white", "green" })
            {
                GameObject navLight = new GameObject(light);
                navLight.AddComponent<Renderer>();
                navLight.transform.parent = bare.transform;
            }
            // The sctAvarice added here is given the leader's pgobLargeFlames, so that a
            // LargeFlames clone exists under the bare cube to be checked later.
            bare.AddComponent<sctAvarice>().pgobLargeFlames = ((sctAvarice)Leader.GetComponent(typeof(sctAvarice))).pgobLargeFlames;
            game.Run("frames 1");
            bare.SendMessage("Flared");
            // After 1250 frames both fires must have stopped emitting: the leader's and the one on
            // the model without a red light.
            game.Run("frames 1250");
            Assert.False(Leader.transform.Find("LargeFlames(Clone)").particleEmitter.emit);
            Assert.False(bare.transform.Find("LargeFlames(Clone)").particleEmitter.emit);
        }
    }

    [Fact]
    public void FighterDiesOnCollisionWithAnythingButTheTerrain()
    {
        using (Game game = Airport())
        {
            GameObject wall = GameObject.CreatePrimitive(PrimitiveType.Cube);
            // The wall is 30 wide, 5 high and 1 deep, and raising it by 2.5 sets its base on the
            // ground. Physics.cs sizes boxes along world axes, so the copied rotation does not
            // change its collision extents.
            wall.transform.localScale = new Vector3(30, 5, 1);
            Vector3 ahead = Leader.transform.position + Leader.transform.forward * 20;
            wall.transform.position = new Vector3(ahead.x, 2.5f, ahead.z);
            wall.transform.eulerAngles = Leader.transform.eulerAngles;
            // The flier above the leader starts the take-off, which runs the leader into the wall
            // 20 ahead.
            Game.Find("Flier").transform.position = Leader.transform.position + new Vector3(0, 30, 0);
            game.Run("frames 200");
            // Only the leader crashes: the count drops to 1 and the leader plays Explosion, while
            // the wingman is still on its launch sound.
            Assert.Equal(1, sctFight.sintNuisanceCount);
            Assert.Equal("Explosion", Sound(Leader).clip.name);
            Assert.Equal("FeisarLaunch1", Sound(Wingman).clip.name);
        }
    }

    [Fact]
    public void CargoLaysCratePilesInRowsAndTheLaserThrowsTheTargetPile()
    {
        using (Game game = Airport())
        {
            Assert.Equal(36 * 32, Engine.Objects.Count(o => o.name.StartsWith("Crate")));
            // The first 32 pile positions form four rows of eight, in bands from 222 to 230 at z
            // -226, z 226, x -226 and x 226.
            Assert.All(sctCargo.saryCrates.Take(8), c => Assert.InRange(c.z, -230, -222));
            Assert.All(sctCargo.saryCrates.Skip(8).Take(8), c => Assert.InRange(c.z, 222, 230));
            Assert.All(sctCargo.saryCrates.Skip(16).Take(8), c => Assert.InRange(c.x, -230, -222));
            Assert.All(sctCargo.saryCrates.Skip(24).Take(8), c => Assert.InRange(c.x, 222, 230));
            // Only x is compared, since y and z are zeroed on both sides. Tolerance(8) accepts
            // pile 32 anywhere within 8 of x 114.
            Assert.Equal(new Vector3(114, 0, 0), new Vector3(sctCargo.saryCrates[32].x, 0, 0), new Tolerance(8));

            Rigidbody[] crates = Engine.Objects.Where(o => o.name.StartsWith("Crate")).Select(o => o.rigidbody).ToArray();
            // Every crate starts at rest, so any later speed or height comes from the laser.
            Assert.All(crates, c => Assert.Equal(Vector3.zero, c.velocity));
            // A body whose collider is on a child is thrown too.
            Rigidbody[] pallets = sctCargo.saryCrates.Select(pile =>
            {
                Rigidbody pallet = new GameObject("Pallet") { transform = { position = pile + new Vector3(0, 25, 0) } }.AddComponent<Rigidbody>();
                // With gravity off, a pallet gains velocity only from a push.
                pallet.useGravity = false;
                Transform part = GameObject.CreatePrimitive(PrimitiveType.Cube).transform;
                part.parent = pallet.transform;
                part.localPosition = Vector3.zero;
                return pallet;
            }).ToArray();
            Game.Find("Flier").transform.position = Leader.transform.position + new Vector3(0, 30, 0);
            // Frames run in blocks of 50 until the balloon fight records a first aircraft pass.
            // Game time reaching 200 also ends the loop, so it stops even if no pass happens.
            while (sctBalloonFight.sintAircraftPassCount == 0 && Time.time < 200)
            {
                game.Run("frames 50");
            }
            game.Run("frames 300");
            // The throw shows as at least one crate above height 10 and at least one pallet with
            // non-zero velocity.
            Assert.Contains(crates, c => c.position.y > 10);
            Assert.Contains(pallets, p => p.velocity != Vector3.zero);
        }
    }

    [Fact]
    public void BalloonFightStartsOnceTheFlierIsFastAndEnoughPassesWereFlown()
    {
        using (Game game = Airport())
        {
            AudioSource fightMusic = Sound(Game.Find("BalloonFight"));
            // The pass count is set directly. Four passes at the speed from wheel 16 must give
            // neither balloons nor fight music.
            sctBalloonFight.sintAircraftPassCount = 4;
            game.Run("wheel 16", "frames 50");
            Assert.Equal(0, Game.Count("Balloon"));
            Assert.False(fightMusic.isPlaying);

            // A fifth pass starts the fight: 40 to 50 balloons after 50 frames, and 501 after 600
            // more. The first balloon found rises above 50 by then.
            sctBalloonFight.sintAircraftPassCount = 5;
            game.Run("frames 50");
            Assert.InRange(Game.Count("Balloon"), 40, 50);
            GameObject balloon = Game.Find("Balloon");
            Assert.NotNull(balloon.GetComponent(typeof(sctBalloon)));
            game.Run("frames 600");
            Assert.Equal(501, Game.Count("Balloon"));
            Assert.True(balloon.transform.position.y > 50);
        }
    }
}

/// <summary>
/// Vector3 equality within a fixed distance, inclusive, for Assert.Equal with a comparer.
/// </summary>
internal class Tolerance : System.Collections.Generic.IEqualityComparer<Vector3>
{
    private readonly float within;

    public Tolerance(float within) { this.within = within; }

    public bool Equals(Vector3 a, Vector3 b) => Vector3.Distance(a, b) <= within;

    /// <summary>
    /// Every vector hashes to 0, so hashing never separates two vectors and every comparison
    /// reaches Equals. Two vectors within tolerance could otherwise hash apart.
    /// </summary>
    public int GetHashCode(Vector3 v) => 0;
}
