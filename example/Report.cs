// The host's "scene" command: the loaded level, its objects and the scripts' shared state.
using System;
using System.Linq;
using UnityEngine;

public static class Report
{
    /// <summary>
    /// Printing reads state only, so the report shows where the last frame left things and advances
    /// nothing.
    /// </summary>
    public static void Print()
    {
        Console.WriteLine("Scene " + Application.loadedLevelName + ", frame " + Time.frameCount + ", time " + Time.time + " s, time scale " + Time.timeScale);
        Console.WriteLine("Fog " + (RenderSettings.fog ? "on " : "off ") + RenderSettings.fogColor + ", ambient light " + RenderSettings.ambientLight);
        Console.WriteLine("sctFly: at " + sctFly.svecXYZ + ", speed " + sctFly.sfltSpeed + ", heading " + sctFly.sstrHeading +
            ", status \"" + sctFly.sstrFly + "\", level name \"" + sctFly.sstrLevelName + "\", cannot leave " + sctFly.sbooCannotLeave +
            ", recalibrate " + sctFly.sbooEmergencyRecalibrate);
        Console.WriteLine("sctFight: enemies " + sctFight.sintEnemyCount + ", nuisances " + sctFight.sintNuisanceCount);
        Console.WriteLine("sctGUI: vision " + sctGUI.sintVisionSetting + ", music " + sctGUI.sintUseMusic + ", frame rate " + sctGUI.sfltFrameRate);
        // Engine.Objects leaves out prefabs and destroyed objects, and same-named objects are
        // grouped. A lone object shows its position and facing, while several show only a count,
        // such as "Flare x 3".
        foreach (IGrouping<string, GameObject> group in Engine.Objects.GroupBy(o => o.name))
        {
            GameObject first = group.First();
            string where = group.Count() == 1 ? " at " + first.transform.position + ", facing " + first.transform.eulerAngles : " x " + group.Count();
            Console.WriteLine("  " + group.Key + where);
            // The light and audio lines come from the first object of a group only, so the others'
            // states are not shown.
            if (first.light != null)
            {
                Console.WriteLine("    light " + (first.light.enabled ? "on" : "off") + ", shadows " + first.light.shadows);
            }
            AudioSource audio = (AudioSource)first.GetComponent(typeof(AudioSource));
            if (audio != null)
            {
                // A source that is not playing prints "silent", whatever its clip or volume.
                Console.WriteLine(audio.isPlaying ? "    plays " + audio.clip.name + " at volume " + audio.volume + (audio.loop ? ", looping" : "") : "    silent");
            }
        }
    }
}
