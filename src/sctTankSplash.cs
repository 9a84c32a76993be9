/*
 * Places the object at a fixed spot facing 180 degrees, attaches a copy of the explosion prefab
 * with emission on, and plays the TankHum clip. Each frame it then moves forward at 5 units per
 * second toward a distant point.
 */
using UnityEngine;

public class sctTankSplash : MonoBehaviour
{
    public GameObject pgobSmallExplosion;
    private AudioSource pausAudio;
    private Vector3 pvecTarget;

    // Use this for initialization
    public void Start()
    {
        transform.position = new Vector3(2, -1.9f, 25);
        transform.eulerAngles = new Vector3(0, 180, 0);
        // Facing 180 degrees on Y makes forward point along -Z, so the target is (0, 4, -10000).
        // This target does not depend on the object's position.
        pvecTarget = transform.forward * 10000;
        pvecTarget.y = pvecTarget.y + 4;

        GameObject lobj = (GameObject)Instantiate(pgobSmallExplosion, transform.position, transform.rotation);
        lobj.transform.parent = transform;
        // Parenting the explosion and zeroing its position makes it travel with the object.
        lobj.transform.localPosition = Vector3.zero;
        lobj.particleEmitter.emit = true;

        pausAudio = (AudioSource)GetComponent(typeof(AudioSource));
        pausAudio.clip = (AudioClip)Resources.Load("Audio/TankHum");
        pausAudio.Play();
    }

    // Update is called once per frame
    public void Update()
    {
        transform.LookAt(pvecTarget);
        transform.Translate(Vector3.forward * 5 * Time.deltaTime);
    }
}
