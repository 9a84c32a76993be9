/*
 * Gives each balloon one of seven random textures when it starts, then nudges it upward every
 * physics step. Once it rises past its own random ceiling, its vertical movement is frozen. Flared
 * removes the balloon object at once.
 */
using UnityEngine;

public class sctBalloon : MonoBehaviour 
{

    Renderer prndInner;
    float pfltCeiling;

	// Use this for initialization
	public void Start () 
    {
        // Integer Random.Range excludes the upper bound, so lintPntr is 0 to 6, one value for each
        // case below.
        int lintPntr = Random.Range (0, 7);
        // Takes the first Renderer found on this object or its children, and the chosen texture
        // goes on its material.
        prndInner = (Renderer)gameObject.GetComponentInChildren(typeof(Renderer));

        switch (lintPntr)
        {
            case 0:
                prndInner.renderer.material.mainTexture = (Texture)Resources.Load("Texture/texB"); 
                break;
            case 1:
                prndInner.renderer.material.mainTexture = (Texture)Resources.Load("Texture/texC");
                break;
            case 2:
                prndInner.renderer.material.mainTexture = (Texture)Resources.Load("Texture/texG");
                break;
            case 3:
                prndInner.renderer.material.mainTexture = (Texture)Resources.Load("Texture/texK");
                break;
            case 4:
                prndInner.renderer.material.mainTexture = (Texture)Resources.Load("Texture/texM");
                break;
            case 5:
                prndInner.renderer.material.mainTexture = (Texture)Resources.Load("Texture/texR");
                break;
            case 6:
                prndInner.renderer.material.mainTexture = (Texture)Resources.Load("Texture/texY");
                break;
        }
       
        // Each balloon levels off at its own height between 90 and 110, so they do not all stop
        // together.
        pfltCeiling = Random.Range(90f, 110f);
    
    }
	
	// Update is called once per frame
    public void FixedUpdate() 
    {
        // The upward force is 0.045 × 0.01 = 0.00045 on every physics step.
        rigidbody.AddForce(Vector3.up * .045f * .01f);
        // While the balloon stays above the ceiling, the Y freeze is set again on each step.
        if (rigidbody.position.y > pfltCeiling)
            rigidbody.constraints = RigidbodyConstraints.FreezePositionY;
    }

    public void Flared()
    {
        //This is a ballon shell foi the Aircraft
        //it has been hit by the plane and will
        //disappear anyway.
        Destroy(gameObject);

    }
}
