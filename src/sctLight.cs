/*
 * Keeps a light in step with GUI statics each physics step. It turns the light on or off as the
 * vision setting changes and copies the GUI intensity when it differs. If the light began with
 * shadows, it drops them while a performance hit is flagged and restores them afterwards. When the
 * frame rate is low, it lowers shadow quality permanently: hard shadows below 60, none below 30.
 * Shadows are never raised again.
 */
using UnityEngine;

public class sctLight : MonoBehaviour
{
    //This is the master intensity, will never change
    static public float sfltLightIntensityDefault;

    private LightShadows pllsLightShadows;
    private bool pbooNoShadow;
    /// <summary>
    /// The shadow level is 2, 1 or 0, and it is only ever lowered.
    /// </summary>
    private int pintShadowQualify;
    private int pintVisionSetting;
    private float pfltIntensitySetting;
    private bool pbooWasPerformanceHit;
    private AudioSource pausAudio;

    // Use this for initialization
    public void Awake()
    {
        // The light's starting intensity is saved here before any GUI value is applied.
        sfltLightIntensityDefault = light.intensity;
    }

    public void Start() 
    {
        if (light.shadows == LightShadows.None)
            //shadow is not set
            pbooNoShadow = true;
        else
        {
            // Level 2 means the original shadows, so either frame-rate step can still lower it.
            pintShadowQualify = 2;
        }

        // Taking the setting here means the first FixedUpdate does not toggle the light.
        pintVisionSetting = sctGUI.sintVisionSetting;
    }
    
    // Update is called once per frame
    public void FixedUpdate () 
    {
        if (pintVisionSetting != sctGUI.sintVisionSetting)
        {
            pintVisionSetting = sctGUI.sintVisionSetting;

            // Setting 0 enables the light, settings 1 and 2 disable it, and other values leave it
            // as it is.
            switch (pintVisionSetting)
            {
                case 0:
                    if (!light.enabled)
                        light.enabled = true;
                    break;
                case 1:
                    if (light.enabled)
                        light.enabled = false;
                    break;
                case 2:
                    if (light.enabled)
                        light.enabled = false;
                    break;    
            }      
        }

        // pfltIntensitySetting starts at 0, so any nonzero GUI intensity is applied on the first
        // step.
        if (pfltIntensitySetting != sctGUI.sfltLightIntensity)
        {
            pfltIntensitySetting = sctGUI.sfltLightIntensity;

            light.intensity = pfltIntensitySetting;
                
        }

        if (!pbooNoShadow)
        {

            switch (sctGUI.sbooPerformanceHit)
            {
                case true:
                    if (!pbooWasPerformanceHit)
                    {
                        pbooWasPerformanceHit = true;
                        // The current shadows are saved so the false case below can restore them
                        // when the flag clears.
                        pllsLightShadows = light.shadows;
                        light.shadows = LightShadows.None;
                    }
                    break;

                case false:
                    if (pbooWasPerformanceHit)
                    {
                        pbooWasPerformanceHit = false;
                        light.shadows = pllsLightShadows;
                    }

                    // For example, at 45 frames per second level 2 drops to hard shadows. A later
                    // reading under 30 turns shadows off.
                    if (sctGUI.sfltFrameRate < 30f)
                    {
                        if (pintShadowQualify > 0)
                        {
                            pintShadowQualify = 0;
                            light.shadows = LightShadows.None;
                            // This also stops all later shadow handling, including the
                            // performance-hit restore.
                            pbooNoShadow = true;
                        }
                    }
                    else
                        if (sctGUI.sfltFrameRate < 60f)
                        {
                            if (pintShadowQualify > 1)
                            {
                                pintShadowQualify = 1;
                                light.shadows = LightShadows.Hard;
                            }
                        }
                    break;
            }
        }
    }
}
