/*
 * Builds 36 crate stacks when the scene starts: eight along each of four edges at random offsets,
 * and four at fixed points near the centre. Each call to CrateBunch drops 32 crates into an 8 by 8
 * patch. A crate climbs one unit at a time until SpotUsed reports a free position, and CratePlace
 * records each crate as it is placed. One crate from each bunch is saved in saryCrates for other
 * code to read.
 */
using UnityEngine;
using UnityScript.Lang;

public class sctCargo : MonoBehaviour
{
    public GameObject Crate1;
    public GameObject Crate2;
    public GameObject Crate3;
    public GameObject Crate4;
    /// <summary>
    /// This holds only the positions of the current bunch, because CrateBunch replaces it with an
    /// empty array each time. Crates from different bunches are therefore never compared.
    /// </summary>
    private Array paryUsed = new Array();//array with ALL the values

    /// <summary>
    /// There is one slot per bunch, and Start fills indices 0 to 35.
    /// </summary>
    static public Vector3[] saryCrates = new Vector3[36];

    public void Start () 
    {
        int lintPntr;
        int lintX;
        int lintY;
        // It starts at -1 so that the first increment gives index 0.
        int lintPosition = -1;
        int lintXPoint;
        int lintXP2;
        int lintYPoint;
        int lintYP2;

        lintPntr = 0;

        while (lintPntr < 8)
        {
            lintX = 180;
            lintY = -230;

            // X runs from -180 to 179, because the integer upper bound is excluded, and Z is fixed
            // at -230 for this edge.
            lintXPoint = Random.Range(-lintX, lintX);
            lintYPoint = lintY;
            lintXP2 = lintXPoint + 8;
            lintYP2 = lintYPoint + 8;

            lintPosition += 1;

            CrateBunch(lintPosition, lintXPoint, lintXP2, lintYPoint, lintYP2);

            lintPntr += 1;

        }

        lintPntr = 0;

        while (lintPntr < 8)
        {
            lintX = 180;
            lintY = 222;

            lintXPoint = Random.Range(-lintX, lintX);
            lintYPoint = lintY;
            lintXP2 = lintXPoint + 8;
            lintYP2 = lintYPoint + 8;

            lintPosition += 1;

            CrateBunch(lintPosition, lintXPoint, lintXP2, lintYPoint, lintYP2);

            lintPntr += 1;

        }

        lintPntr = 0;

        // For the two side edges, X is fixed and Z is the random coordinate.
        while (lintPntr < 8)
        {
            lintX = -230;
            lintY = 180;

            lintXPoint = lintX;
            lintYPoint = Random.Range(-lintY, lintY);
            lintXP2 = lintXPoint + 8;
            lintYP2 = lintYPoint + 8;

            lintPosition += 1;

            CrateBunch(lintPosition, lintXPoint, lintXP2, lintYPoint, lintYP2);

            lintPntr += 1;

        }

        lintPntr = 0;

        while (lintPntr < 8)
        {
            lintX = 222;
            lintY = 180;

            lintXPoint = lintX;
            lintYPoint = Random.Range(-lintY, lintY);
            lintXP2 = lintXPoint + 8;
            lintYP2 = lintYPoint + 8;

            lintPosition += 1;

            CrateBunch(lintPosition, lintXPoint, lintXP2, lintYPoint, lintYP2);

            lintPntr += 1;

        }

        // These four fixed bunches near the centre fill indices 32 to 35.
        lintXPoint = 114;
        lintYPoint = -4;
        lintXP2 = lintXPoint + 8;
        lintYP2 = lintYPoint + 8;

        lintPosition += 1;

        CrateBunch(lintPosition, lintXPoint, lintXP2, lintYPoint, lintYP2);

        lintXPoint = -114;
        lintYPoint = -4;
        lintXP2 = lintXPoint + 8;
        lintYP2 = lintYPoint + 8;

        lintPosition += 1;

        CrateBunch(lintPosition, lintXPoint, lintXP2, lintYPoint, lintYP2);

        lintXPoint = -4;
        lintYPoint = -114;
        lintXP2 = lintXPoint + 8;
        lintYP2 = lintYPoint + 8;

        lintPosition += 1;

        CrateBunch(lintPosition, lintXPoint, lintXP2, lintYPoint, lintYP2);

        lintXPoint = -4;
        lintYPoint = 114;
        lintXP2 = lintXPoint + 8;
        lintYP2 = lintYPoint + 8;

        lintPosition += 1;

        CrateBunch(lintPosition, lintXPoint, lintXP2, lintYPoint, lintYP2);

    }

    /// <summary>
    /// X1 to X2 and Z1 to Z2 bound the patch. Pntr picks the saryCrates slot that receives the 17th
    /// crate's position.
    /// </summary>
    public void CrateBunch(int Pntr, int X1, int X2, int Z1, int Z2)
    {

        int lintDepth;
        int lintHeight;
        float lfltPlace;
        int lintXPoint;
        Vector3 lvector = Vector3.zero;
        bool lbooCrateUsed;

        paryUsed = new Array();

        lintHeight = 0;

        while (lintHeight < 32)
        {
            lbooCrateUsed = true;
            // With X2 = X1 + 8, the result is X1 to X1 + 7. For example, X1 = 114 gives columns
            // 114 to 121.
            lintXPoint = Random.Range(X1, X2);
            // Every crate starts at -0.5 and moves up by 1 while its spot is taken. The third
            // crate on one column ends at 1.5.
            lfltPlace = -0.5f;
            int lintZPoint = Random.Range(Z1, Z2);

            while (lbooCrateUsed)
            {
                lvector = new Vector3(lintXPoint, lfltPlace, lintZPoint);

                lbooCrateUsed = SpotUsed(lvector);

                if (lbooCrateUsed) 
                    lfltPlace += 1;
            }
            // After the loop, lvector holds this same free position, which is what gets saved
            // below.
            CratePlace(new Vector3(lintXPoint, lfltPlace, lintZPoint));
            
            //Save one crate position to use for cargo beacon
            if (lintHeight == 16)
                saryCrates[Pntr] = lvector;

            lintHeight += 1;
        }        
    }

    public void CratePlace(Vector3 vecHere)
    {

        Quaternion lquat = Quaternion.identity;

        // The result is 1 to 4, one for each crate prefab.
        int lintCrate = Random.Range(1, 5);

        switch (lintCrate)
        {
            case 1:
                Instantiate(Crate1, vecHere, lquat);
                break;
            case 2:
                Instantiate(Crate2, vecHere, lquat);
                break;
            case 3:
                Instantiate(Crate3, vecHere, lquat);
                break;
            case 4:
                Instantiate(Crate4, vecHere, lquat);
                break;
        }

        // Recording the position here is what lets SpotUsed block later crates of the same bunch
        // from reusing this spot.
        paryUsed.Push(vecHere);

    }

    public bool SpotUsed(Vector3 vecTry)
    {

        int lintPntr;
        bool lbooDone = false;
        Vector3 lvecSpot;

          // The first crate of each bunch always gets the lowest spot, because the list is empty.
          if (paryUsed.length == 0) 
            return false;

        for (lintPntr = 0; lintPntr < paryUsed.length; lintPntr += 1)
        {
            lvecSpot = (Vector3)paryUsed[lintPntr];
            // Coordinates are whole numbers plus half steps, so a crate on a column that is
            // already used matches exactly.
            if (lvecSpot == vecTry)
            {
                lbooDone = true;
                break;
            }
        }

        return lbooDone;
    }
}
