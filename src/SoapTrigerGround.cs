/*
 * Destroys every collider that enters this trigger, counts them and plays the SoapCuttFall sound
 * if it is idle. At 210 it pulls Knife away and returns CuttingFrame with its button re-enabled
 * for a second cut. From 420 on it pulls Knife away and, once only via isgo, calls ODDSccreen4's
 * coin reward.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;
public class SoapTrigerGround : MonoBehaviour
{
    int count;
    bool isgo;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    void OnTriggerEnter(Collider colid)
    {
        Destroy(colid.gameObject);
        count++;
        Debug.Log("DDestroy");

        if (!GameObject.Find("SoapCuttFall").GetComponent<AudioSource>().isPlaying)
        {
            GameObject.Find("SoapCuttFall").GetComponent<AudioSource>().Play();
        }

        // Example: piece 210 ends the first cut, and pieces 211 to 419 do nothing extra.
        if (count == 210)
        {
            Debug.Log("Soap Cutted.");

            GameObject.Find("Knife").transform.DOLocalMove(new Vector2(10, -3.15f), 1).SetDelay(1);
            GameObject.Find("CuttingFrame").transform.DOLocalMove(new Vector2(-0.55f, -0.75f), 1).SetDelay(2);
            GameObject.Find("CuttingFrame").GetComponent<tk2dButton>().enabled = true;
        }
        else if(count>=420)
        {
            GameObject.Find("Knife").transform.DOLocalMove(new Vector2(10, -3.15f), 1).SetDelay(1);

            if (!isgo)
            {
                isgo = true;

                
                    FindObjectOfType<ODDSccreen4>().coinBlastBtnCall();
            }
                
        }
    }

}
