// The host's scenes, built in code with only the objects the scripts look up: the "Splash" and the
// flylands "0".."19", "14" with its airport. There is no art; prefabs are plain objects kept out of
// the scene.
using System;
using UnityEngine;

public static class Scenes
{
    /// <summary>The builder for a level name, or null when the host has no such scene.</summary>
    public static Action Builder(string level, int flylandIndex)
    {
        // The Splash gets the host's flyland index; no other level name uses it.
        if (level == "Splash")
        {
            return () => Splash(flylandIndex);
        }
        // The round-trip test rejects names that parse but are not written plainly: "07" parses to
        // 7, but 7 prints as "7", which differs, so null is returned. With the 0..19 range, "20"
        // also gives null.
        if (int.TryParse(level, out int number) && number.ToString() == level && number >= 0 && number < 20)
        {
            // A builder is returned rather than run, so the objects are made inside Engine.Load
            // while it holds back Awake until the whole level exists.
            return () => Flyland(number);
        }
        return null;
    }

    /// <summary>
    /// Components are added in the order given. During a load each script among them waits for
    /// Awake until the build ends.
    /// </summary>
    private static GameObject Create(string name, Vector3 position, params Type[] components)
    {
        GameObject gameObject = new GameObject(name);
        gameObject.transform.position = position;
        foreach (Type component in components)
        {
            gameObject.AddComponent(component);
        }
        return gameObject;
    }

    /// <summary>
    /// The ender's pfltEmitTime is set by reflection. GetField finds only a public field of exactly
    /// that name, and a null ender skips this, leaving just the emitter.
    /// </summary>
    private static GameObject Effect(string name, Type ender, float seconds)
    {
        GameObject effect = Create(name, Vector3.zero, typeof(ParticleEmitter));
        if (ender != null)
        {
            Component script = effect.AddComponent(ender);
            ender.GetField("pfltEmitTime").SetValue(script, seconds);
        }
        // Marking the effect as an asset keeps it out of Engine.Objects and stops its scripts from
        // starting, so only its instantiated copies run.
        return Engine.Asset(effect);
    }

    private static AudioSource Looping(GameObject gameObject)
    {
        // Only looping is set here; no clip is assigned.
        AudioSource audio = gameObject.AddComponent<AudioSource>();
        audio.loop = true;
        return audio;
    }

    public static void Splash(int flylandIndex)
    {
        GameObject camera = Create("Main Camera", new Vector3(0, 1, -10));
        Looping(camera);
        // The index is handed to sctSplashSingle, the only splash script given it.
        camera.AddComponent<sctSplashSingle>().pintFlylandIndex = flylandIndex;

        GameObject tank = Create("Tank", Vector3.zero);
        Looping(tank);
        tank.AddComponent<sctTankSplash>().pgobSmallExplosion = Effect("SmallExplosion", typeof(sctEmitDestroy), 3);
    }

    public static void Flyland(int number)
    {
        // Engine.Load resets RenderSettings before building, so this ambient light and the fog
        // script's settings apply to each flyland anew.
        RenderSettings.ambientLight = new Color(0.4f, 0.4f, 0.4f);

        GameObject terrain = Create("Terrain", Vector3.zero, typeof(Terrain));
        // The box is 512 by 512 and 10 deep, centred 5 below the object, so its top face lies at Y
        // 0 and spans X and Z from -256 to 256.
        BoxCollider ground = terrain.AddComponent<BoxCollider>();
        ground.center = new Vector3(0, -5, 0);
        ground.size = new Vector3(512, 10, 512);
        terrain.AddComponent<sctTerrain>();

        GameObject sun = Create("Directional Light", new Vector3(0, 200, 0));
        sun.AddComponent<Light>().shadows = LightShadows.Soft;
        sun.AddComponent<sctLight>();

        sctFog fog = Create("Fog", Vector3.zero).AddComponent<sctFog>();
        fog.pbooFog = true;
        fog.pclrFogColor = new Color(0.5f, 0.5f, 0.6f);

        GameObject hud = Create("GUI", Vector3.zero, typeof(AudioSource));
        sctGUI gui = hud.AddComponent<sctGUI>();
        gui.pclpSceneClip = (AudioClip)Resources.Load("Audio/themesong");
        gui.pbooSceneClipLoop = true;

        // sctFight's Awake zeroes both tallies. Because Awake runs after the build and before any
        // Start, the Starts of this level add to zero rather than to the last level's counts.
        Create("Fight", Vector3.zero, typeof(sctFight));

        // sctFly.Flare sets rigidbody.velocity on every copy, so the flare needs a Rigidbody. Each
        // copy emits at once and gets a 10-second sctEmitDestroy.
        GameObject flare = Create("Flare", Vector3.zero, typeof(Rigidbody));
        flare.AddComponent<ParticleEmitter>().emit = true;
        flare.AddComponent<sctEmitDestroy>().pfltEmitTime = 10;
        // The flier starts 30 up and 200 back from the centre. Its AudioSource is created with it
        // because sctFly's Awake fetches that source for the music.
        GameObject flier = Create("Flier", new Vector3(0, 30, -200), typeof(AudioSource));
        flier.AddComponent<SphereCollider>().radius = 1;
        flier.AddComponent<sctFly>().pgobFlare = Engine.Asset(flare);
        flier.AddComponent<sctVectorRecord>();

        GameObject fireball = Create("Fireball", Vector3.zero, typeof(SphereCollider), typeof(sctFireball));
        // A kinematic body is not moved by physics, and each fireball copy starts out that way.
        fireball.AddComponent<Rigidbody>().isKinematic = true;
        sctSphere spheres = Create("Spheres", Vector3.zero).AddComponent<sctSphere>();
        // These are the number of spheres sctSphere is set to make.
        spheres.pintSphereCount = 3;
        spheres.pclpExplode = (AudioClip)Resources.Load("Audio/Explosion");
        spheres.pgobFireball = Engine.Asset(fireball);
        spheres.pgobSmokeTrail = Effect("SmokeTrail", typeof(sctEmitDestroy), 5);
        // Smoke trails and explosions end with sctEmitDestroy, while the flames use
        // sctSparkleStop, each given 5 or 3 seconds.
        spheres.pgobSmallFlames = Effect("SmallFlames", typeof(sctSparkleStop), 5);
        spheres.pgobSmallExplosion = Effect("SmallExplosion", typeof(sctEmitDestroy), 3);

        // Only flyland 14 gets the airport.
        if (number == 14)
        {
            Airport();
        }
    }

    private static void Airport()
    {
        Create("Marker", Vector3.zero);
        foreach (string light in new[] { "RunwayLight0927A", "RunwayLight0927B", "RunwayLight1836A", "RunwayLight1836B" })
        {
            // Each runway light starts with its renderer turned off.
            Create(light, Vector3.zero).AddComponent<Renderer>().enabled = false;
        }

        sctCargo cargo = Create("Cargo", Vector3.zero).AddComponent<sctCargo>();
        cargo.Crate1 = Crate("Crate1");
        cargo.Crate2 = Crate("Crate2");
        cargo.Crate3 = Crate("Crate3");
        cargo.Crate4 = Crate("Crate4");

        // One flames prefab without an ender is shared by both fighters.
        GameObject flames = Effect("LargeFlames", null, 0);
        // The leader's runway point is X 10, Z 10, and the wingman's is the mirror point, -10,
        // -10.
        Fighter("Leader", 10, 10, flames);
        Fighter("Wingman", -10, -10, flames);

        // The balloon floats: gravity is off, its mass is tiny and drag 1 slows it. Being marked
        // as an asset, it exists only as sctBalloonFight's template.
        GameObject balloon = GameObject.CreatePrimitive(PrimitiveType.Sphere);
        balloon.name = "Balloon";
        balloon.transform.localScale = new Vector3(2, 2, 2);
        Rigidbody lift = balloon.AddComponent<Rigidbody>();
        lift.useGravity = false;
        lift.mass = 0.0001f;
        lift.drag = 1;
        balloon.AddComponent<sctBalloon>();
        GameObject fight = Create("BalloonFight", Vector3.zero, typeof(AudioSource));
        fight.AddComponent<sctBalloonFight>().pgobBalloon = Engine.Asset(balloon);
    }

    private static GameObject Crate(string name)
    {
        // Each crate is a cube with a Rigidbody, kept as a prefab for sctCargo.
        GameObject crate = GameObject.CreatePrimitive(PrimitiveType.Cube);
        crate.name = name;
        crate.AddComponent<Rigidbody>();
        return Engine.Asset(crate);
    }

    private static void Fighter(string name, float runwayX, float runwayZ, GameObject flames)
    {
        GameObject fighter = GameObject.CreatePrimitive(PrimitiveType.Cube);
        fighter.name = name;
        // Each fighter is a 4 by 1 by 6 box.
        fighter.transform.localScale = new Vector3(4, 1, 6);
        // Heavy enough that the take-off run stays on the flyland.
        fighter.AddComponent<Rigidbody>().mass = 5;
        fighter.AddComponent<AudioSource>();
        // The three child objects are named white, red and green, each with a Renderer, and they
        // are parented to the fighter, so they move with it.
        foreach (string light in new[] { "white", "red", "green" })
        {
            Create(light, Vector3.zero, typeof(Renderer)).transform.parent = fighter.transform;
        }
        // Unlike the crates and the balloon, the fighters stay in the scene rather than being
        // marked as assets.
        sctAvarice avarice = fighter.AddComponent<sctAvarice>();
        avarice.RunwayX = runwayX;
        avarice.RunwayZ = runwayZ;
        avarice.pgobLargeFlames = flames;
    }
}
