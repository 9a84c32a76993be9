// A plain stand-in for the Unity engine (not Unity itself): time, levels, resources read from
// placeholder files, saved preferences, sound sources that only keep their state, lights,
// renderers and scene settings. Nothing is drawn or heard.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public enum LightShadows { None, Hard, Soft }

    public enum AudioRolloffMode { Logarithmic, Linear, Custom }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        private static float frameTime;
        private static float fixedTime;
        private static float timeScaleValue = 1;

        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        /// <summary>
        /// fixedDeltaTime is fixed at 0.02 in this stub and cannot be assigned, unlike Unity, where
        /// scripts may set it.
        /// </summary>
        public static float fixedDeltaTime => 0.02f;
        public static int frameCount { get; private set; }

        // 0 stops game time: no FixedUpdate runs and deltaTime is 0.
        public static float timeScale { get => timeScaleValue; set => timeScaleValue = Math.Max(0, value); }

        internal static void Reset()
        {
            time = frameTime = fixedTime = deltaTime = 0;
            timeScaleValue = 1;
            frameCount = 0;
        }

        internal static void BeginFixedStep()
        {
            deltaTime = fixedDeltaTime;
            fixedTime += fixedDeltaTime;
            time = fixedTime;
        }

        internal static void BeginFrame(float unscaled)
        {
            frameCount++;
            deltaTime = unscaled * timeScaleValue;
            frameTime += deltaTime;
            time = frameTime;
        }
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; } = "";

        /// <summary>The level a script asked for, which the host loads after the frame.</summary>
        public static string RequestedLevel;

        /// <summary>Set once a script has asked to quit; the host ends its loop.</summary>
        public static bool QuitRequested;

        public static void LoadLevel(string name) => RequestedLevel = name;

        public static void Quit() => QuitRequested = true;

        internal static void Reset()
        {
            RequestedLevel = null;
            QuitRequested = false;
            loadedLevelName = "";
        }
    }

    public static class Screen
    {
        /// <summary>
        /// The screen is always 1024 by 768 in this stub, whatever the window, unlike Unity, which
        /// reports the real size of the game view.
        /// </summary>
        public static int width => 1024;
        public static int height => 768;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public class Texture : Object { }

    public class AudioClip : Object
    {
        public float length;
    }

    public static class Resources
    {
        /// <summary>The folder the placeholders are read from.</summary>
        public static string Root = Path.Combine(AppContext.BaseDirectory, "Resources");

        // A file under Root whose name, less its extension, is the path: .wav for sound, .png for
        // a texture. The files are blank placeholders, so a clip lasts no time.
        public static Object Load(string path)
        {
            string folder = Path.Combine(Root, Path.GetDirectoryName(path) ?? "");
            string name = Path.GetFileName(path);
            string file = Directory.Exists(folder)
                ? Directory.GetFiles(folder).FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == name)
                : null;
            // Only .wav and .png files give an object here. Any other extension, a name with no
            // matching file, or a missing folder gives null, whereas Unity loads any asset type
            // kept under a Resources folder.
            switch (Path.GetExtension(file)?.ToLowerInvariant())
            {
                case ".wav":
                    return new AudioClip { name = name };
                case ".png":
                    return new Texture { name = name };
                default:
                    return null;
            }
        }
    }

    public static class PlayerPrefs
    {
        /// <summary>The file the choices are kept in, one key=value a line.</summary>
        public static string Path = "PlayerPrefs.txt";

        private static Dictionary<string, string> Read() => File.Exists(Path)
            ? File.ReadAllLines(Path).Select(l => l.Split('=', 2)).Where(p => p.Length == 2).ToDictionary(p => p[0], p => p[1])
            : new Dictionary<string, string>();

        public static bool HasKey(string key) => Read().ContainsKey(key);

        public static int GetInt(string key, int defaultValue = 0) =>
            Read().TryGetValue(key, out string value) && int.TryParse(value, out int number) ? number : defaultValue;

        /// <summary>
        /// Each SetInt rereads and rewrites the whole file at once, unlike Unity, which keeps
        /// changes in memory until PlayerPrefs.Save or quit.
        /// </summary>
        public static void SetInt(string key, int value)
        {
            Dictionary<string, string> prefs = Read();
            prefs[key] = value.ToString();
            File.WriteAllLines(Path, prefs.Select(p => p.Key + "=" + p.Value));
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool loop;
        public float dopplerLevel = 1;
        public AudioRolloffMode rolloffMode;
        private bool playing;
        private float startedAt;

        public bool isPlaying => playing && clip != null && (loop || Time.time - startedAt < clip.length);

        public void Play()
        {
            playing = true;
            startedAt = Time.time;
        }

        public void Stop() => playing = false;
    }

    public class Light : Behaviour
    {
        public float intensity = 1;
        public LightShadows shadows;
    }

    public class Shader : Object
    {
        /// <summary>
        /// Any name gives a new Shader in this stub, unlike Unity, which returns null for a shader
        /// it cannot find.
        /// </summary>
        public static Shader Find(string name) => new Shader { name = name };
    }

    public class Material : Object
    {
        public Shader shader;
        public Texture mainTexture;

        public Material(Shader shader) { this.shader = shader; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        /// <summary>
        /// material is a plain field in this stub, so reading it gives the same Material every
        /// time, unlike Unity, where reading renderer.material makes a copy owned by that renderer.
        /// </summary>
        public Material material = new Material(Shader.Find("Diffuse"));

        internal override Component CloneTo(GameObject target)
        {
            Renderer copy = (Renderer)base.CloneTo(target);
            copy.material = material == null ? null : new Material(material.shader) { mainTexture = material.mainTexture };
            return copy;
        }
    }

    public class LineRenderer : Renderer
    {
        public bool useWorldSpace = true;
        internal Vector3[] positions = new Vector3[0];
        internal float startWidth, endWidth;
        internal Color startColor, endColor;

        public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
        public void SetColors(Color start, Color end) { startColor = start; endColor = end; }
        public void SetVertexCount(int count) => Array.Resize(ref positions, count);
        public void SetPosition(int index, Vector3 position) => positions[index] = position;
    }

    public class ParticleEmitter : Component
    {
        public bool emit;
    }

    public class Terrain : Component { }

    public static class RenderSettings
    {
        public static bool fog;
        public static Color fogColor;
        public static Color ambientLight;

        internal static void Reset()
        {
            fog = false;
            fogColor = Color.grey;
            ambientLight = new Color(0.2f, 0.2f, 0.2f);
        }
    }
}
