/*
 * Counts clicks on this object up to four. The next call after that marks it complete once and
 * asks the first ODD2Screen7 found to check overall completion.
 */
using UnityEngine;

public class ClickValue : MonoBehaviour
{
    public int myCurrentClick;
    public bool ClickComplete=false;

    // Start is called before the first frame update
    void Start()
    {
        myCurrentClick = 0;
    }

    public void ClickIncrease()
    {
        // Calls one to four only raise the count; from the fifth call on, the else branch runs.
        if (myCurrentClick<4)
        {
            myCurrentClick++;
        }
        else
        {
            if (!ClickComplete)
            {
                // The flag lets the completion check run once; later calls only log.
                ClickComplete = true;
                FindObjectOfType<ODD2Screen7>().TotalCompleteCheck();
                Debug.Log("My Current click is complete");
            }
            Debug.Log("CC VAlue is "+ClickComplete);
        }
    }

}
