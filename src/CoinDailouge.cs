using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Shortage dialog; cancelling destroys Box, which should be the dialog's root.
/// </summary>
public class CoinDailouge : MonoBehaviour
{

  
  
    public GameObject Box;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

  
    public void CancelBox()
    {
        Destroy(Box);
    }
}
