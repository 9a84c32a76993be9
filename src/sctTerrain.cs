using UnityEngine;

public class sctTerrain : MonoBehaviour
{

    private Terrain pTerrain;
    
    // Place a base under the terrain, then remove this script
    public void Awake() 
    {
        //Check to see if his is the indoors or outdoors setup
        if ((transform.localScale.y == 2f) || (transform.localScale.y == 3))
        {
            //remove this script if it is
            Destroy(this);
        }
        else
        {
            //Place the base
            GameObject lobjCube;
                
            lobjCube = GameObject.CreatePrimitive(PrimitiveType.Cube);
            lobjCube.name = "Base";
            lobjCube.transform.localScale = new Vector3(512, 2, 512);
            lobjCube.transform.position = new Vector3 (0, -1.25f, 0);
            lobjCube.layer = 2;
        }

        Destroy(this);
    }
}
