/*
 * Drives a soap-cutting scene with DOTween. Start slides CuttingFrame in. SoapCutterPress shrinks
 * the frame and SoapCutterRelese grows it; the release also disables its tk2dButton, slides the
 * frame out and brings Knife in, and the grow tween's completion runs SoapLayerActive.
 * SoapTrigerGround calls coinBlastBtnCall, which runs Blast and shows Back and Replay.
 */
using UnityEngine;
using DG.Tweening;

public class ODDSccreen4 : MonoBehaviour
{

    public Sprite[] SoapsImages;

    bool isFirstTime;

    //Coin Blast
    public GameObject CoinPreFab;
    GameObject genInstance;
    // Start is called before the first frame update
    void Start()
    {
        GameObject.Find("CuttingFrame").transform.DOLocalMove(new Vector2(-0.55f, -0.75f), 1);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void SoapCutterPress()
    {
        GameObject.Find("CuttingFrame").transform.DOScale(1.2f, 1);
        

    }

    
    void SoapCutterRelese()
    {
       // The callback runs SoapLayerActive when the 1-second grow ends, as the frame starts moving
       // out after its 1-second delay.
       GameObject.Find("CuttingFrame").transform.DOScale(1.5f, 1).OnComplete(SoapLayerActive);

        // Disabling the button blocks a second press until SoapTrigerGround re-enables it after
        // the first cut.
        GameObject.Find("CuttingFrame").GetComponent<tk2dButton>().enabled = false;

        GameObject.Find("CuttingFrame").transform.DOLocalMove(new Vector2(10.55f, -0.75f), 1).SetDelay(1);
        GameObject.Find("Knife").transform.DOLocalMove(new Vector2(0f, -3.15f), 1).SetDelay(2);

    }

    void SoapLayerActive()
    {  
        // isFirstTime alternates: the first completion shows child 0 and the cut sprite
        // SoapsImages[1], and the next shows child 1 and resets the flag.
        if(!isFirstTime)
        {
            GameObject.Find("Soap").transform.GetChild(0).gameObject.SetActive(true);
            GameObject.Find("Soap").GetComponent<SpriteRenderer>().sprite = SoapsImages[1];

            isFirstTime = true;
        }
        else
        {
            isFirstTime = false;
            GameObject.Find("Soap").transform.GetChild(1).gameObject.SetActive(true);

        }
    }

    public void coinBlastBtnCall()
    {
        Blast();
        GameObject.Find("Back").transform.DOLocalMoveY(-1, 1).SetEase(Ease.Linear);
        GameObject.Find("Replay").transform.DOLocalMoveY(-1, 1).SetEase(Ease.Linear);
    }


    void Blast()
    {
        for (int i = 0; i < 5; i++)
        {
            genInstance = Instantiate(CoinPreFab, Vector2.zero, Quaternion.identity, GameObject.Find("CoinSet").transform);
            genInstance.transform.localScale = new Vector2(0.5f, 0.5f);

            genInstance.transform.DOLocalJump(new Vector3(Random.Range(-3f, 3f), Random.Range(-2f, -1f)), 2, 1, 0.8f).SetEase(Ease.OutBounce);


        }

        Debug.Log("Blast call");

        CoinSystem.IncreaseCoin(100);

        // An even AdsCount shows an ad, and every call adds one.
        if (PlayerPrefs.GetInt("AdsCount") % 2 == 0)
        {
            AdsHandler.Instance.ShowUnityAd();
            PlayerPrefs.SetInt("AdsCount", PlayerPrefs.GetInt("AdsCount") + 1);
            return;

        }

        PlayerPrefs.SetInt("AdsCount", PlayerPrefs.GetInt("AdsCount") + 1);
    }
    void BackTotheSelection()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene("2Selection");
        SoundManager.PlaySfx("Btn");
    }

    void ReplayGame()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        SoundManager.PlaySfx("Btn");
    }


}
