using UnityEngine;

public class sctFog : MonoBehaviour
{
    public Color pclrFogColor = Color.black;
    public bool pbooFog;
    
    // Set the fog Color and whether fog is on
    public void Awake () 
    {
        RenderSettings.fogColor = pclrFogColor;
        RenderSettings.fog = pbooFog;

        Destroy (this);
    }
}
