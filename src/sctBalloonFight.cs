/*
 * Spawns a long burst of balloons once two static conditions are met: sctFly.sfltSpeed has gone
 * over 150, and sintAircraftPassCount is more than twice sctFight.sintNuisanceCount. The first
 * step after both hold plays the attached audio. Each step after that places one balloon at random
 * within ±256 on X and Z. After 501 balloons it stops for good.
 */
using UnityEngine;

public class sctBalloonFight : MonoBehaviour
{
    public GameObject pgobBalloon;

    private AudioSource pausAudio;
    /// <summary>
    /// This class only reads this shared counter and never changes it.
    /// </summary>
    static public int sintAircraftPassCount = 0;
    private bool pbooFighting;
    private bool pbooStart;
    private int pintBalloonCount;
    private bool pbooDone;
    private bool pbooFlierTried;

    // Use this for initialization
    public void Start()
    {
        pausAudio = (AudioSource)gameObject.GetComponent(typeof(AudioSource));

    }

    public void FixedUpdate()
    {
        GameObject lobj = null;


        // Once pbooDone is set, nothing below runs again.
        if (!pbooDone)
        {
            if (pbooFlierTried)
            {
                if (pbooStart)
                    if (!pbooFighting)
                    {
                        // The step that starts the fight only plays the audio, so spawning begins
                        // on the following step.
                        pausAudio.Play();
                        pbooFighting = true;
                    }
                    else
                    {
                        float x = Random.Range(-256f, 256f);
                        float y = Random.Range(-256f, 256f);
                        //Start balloon placemant for fight

                        lobj = (GameObject)Instantiate(pgobBalloon, new Vector3(x, 2, y), Quaternion.identity);
                        lobj.name = "Balloon";

                        pintBalloonCount += 1;

                        // The count has to reach 501 before this test passes, so 501 balloons are
                        // spawned in all.
                        if (pintBalloonCount > 500)
                        {
                            pbooStart = false;
                            pbooDone = true;
                        }
                        //emits balloons for 10 seconds, then stops
                    }
            }
            else if (sctFly.sfltSpeed > 150f)
                pbooFlierTried = true;

            // This is checked on every step before the fight is done, even before the speed test
            // has passed, so pbooStart can already be latched when spawning becomes possible.
            if (sintAircraftPassCount > sctFight.sintNuisanceCount * 2)
                pbooStart = true;
        }
    }
}
