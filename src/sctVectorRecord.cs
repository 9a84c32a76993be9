/*
 * Records a ground path and saves it to a text file. The Comma key starts recording. While
 * recording, the object casts a ray straight down every pfltTimeBetweenReads seconds and stores
 * the ground point under it as text. The Period key stops recording and writes all stored points,
 * one per line, through FileSave.
 */
using UnityEngine;
using System.IO;
using UnityScript.Lang;

public class sctVectorRecord : MonoBehaviour
{
    public float pfltTimeBetweenReads = 1f;
    private Array paryOut = new Array();
    bool pbooRecord;
    string pstrFilename; 
    /// <summary>
    /// Because it starts negative, the first recording step takes a reading at once.
    /// </summary>
    float pfltDwellTime = -999.9f;

    // Use this for initialization
    public void Start () {
    }

    public void FileSave()
    {
        string lstrOut = string.Empty;

        // The default name is a relative path, so the file lands in the process's working folder.
        if (pstrFilename == null || pstrFilename == string.Empty) 
            pstrFilename = "PathData.txt";

        StreamWriter ltxtFile = null;

        if (paryOut.length > 0)
        {

            // Each entry is a Vector3 string with three decimals, such as (1.000, 0.000, 2.000),
            // giving one point per line.
            lstrOut = paryOut.Join("\n");

            try
            {

                ltxtFile = new StreamWriter(pstrFilename);

            }
            catch (System.Exception)
            {

                print("We tried to create the " + pstrFilename + " file but failed to communicate with your computer.");

            }

            try
            {

                // If the writer could not be created, ltxtFile is null here, so this throws into
                // the catch below and the points stay in paryOut.
                ltxtFile.Write (lstrOut);
                // Only points that were written are let go
                paryOut = new Array();

            }
            catch (System.Exception)
            {

                print("We tried to write a file to the default folder as " + pstrFilename + " but failed.");

            }

            // The writer is closed even if the write failed.
            if (ltxtFile != null)
                ltxtFile.Close();
            ltxtFile = null;
        }
        else
            print("Array is empty.");

    }

    // Update is called once per frame
    public void FixedUpdate () {
        Vector3 lvecHere = Vector3.zero;

        if (pbooRecord)
        {
            if (Input.GetKey(KeyCode.Period))
            {
                Input.ResetInputAxes();
                pbooRecord = false;

                FileSave();
            }
            else
            {

                pfltDwellTime -= Time.deltaTime;

                if (pfltDwellTime <= 0)
                {

                    RaycastHit lhit = new RaycastHit();

                    if (Physics.Raycast(transform.position, -Vector3.up, out lhit))
                    {

                        lvecHere = transform.position;
                        // The object's height minus the hit distance is the ground height under
                        // it. At y = 10 with a distance of 3, the stored y is 7.
                        lvecHere.y -= lhit.distance;

                        paryOut.Push(lvecHere.ToString("F3"));
                    }
                    else
                        print("Nothing was hit at " + Time.deltaTime);

                    // The timer is reset whether or not the ray hit, so a miss still waits a full
                    // interval.
                    pfltDwellTime = pfltTimeBetweenReads;
                }
            }
        }
        else
        {

            if (Input.GetKey(KeyCode.Comma))
            {
                Input.ResetInputAxes();
                pbooRecord = true;
            }
        }
    }
}
