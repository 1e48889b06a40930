/*
 * Picture-cleaning screen. FramSelection puts the chosen frame sprite on FPicture, and
 * PanelBarInOut toggles the bar panel. DustRemoveCompleteion ends the round: it hides the dust,
 * unmasks the picture, moves the line drawer off, disables the tool, pays coins through Blast and
 * records the picture as cleaned. FrameRemove destroys its object when its key holds Clean.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ODD2Screen3 : MonoBehaviour
{
    public Sprite[] FrameImages;
    public GameObject[] PanelFrameDust;
    int numselection = 0;

    public GameObject PanelBtn;
    public Sprite[] PaneBarBtnImage;
    bool barOnOff;
    public GameObject CoinPreFab;
    GameObject genInstance;

    bool log = GameManager.Instance.islog;

    void Start()
    {

    }

    void Update()
    {
      
    }

    public void DustRemoveCompleteion()
    {

        if (log)
            Debug.Log("Dust Remove, Wow");
        GameObject.Find("SandDust").GetComponent<SpriteRenderer>().enabled = false;
        // With no mask interaction the picture is drawn in full regardless of sprite masks.
        GameObject.Find("FPicture").GetComponent<SpriteRenderer>().maskInteraction = SpriteMaskInteraction.None;
        GameObject.Find("LineDrawer").transform.DOLocalMoveX(20, 1);
        GameObject.Find("ToolParent").GetComponent<DragDrop2D>().enabled = false;
        GameObject.Find("ToolParent").GetComponent<BoxCollider2D>().enabled = false;

        Blast();

        GameObject.Find("Back").transform.DOLocalMoveY(-1, 1).SetEase(Ease.Linear);
        GameObject.Find("Replay").transform.DOLocalMoveY(-1, 1).SetEase(Ease.Linear);

        // numselection comes from FramSelection; if none was made it stays 0 and the key Image0 is
        // written.
        PlayerPrefs.SetString("Image"+numselection,"Clean");

    }

    public void FramSelection(int num)
    {
        if(log)
            Debug.Log("framSeleted num is "+num);

        numselection = num;
        // num is 1-based: 1 picks FrameImages[0], and 0 or a value past the array length throws.
        GameObject.Find("FPicture").GetComponent<SpriteRenderer>().sprite = FrameImages[num-1];
        GameObject.Find("NextBtn").transform.DOLocalMove(new Vector2(-1f,-2.5f),1);

        GameObject.Find("StarsParticles").GetComponent<ParticleSystem>().Play();
        GameObject.Find("StarsParticles").GetComponent<AudioSource>().Play();


        // The frame slides out to x 10 over 0.5 s and back to 0 after a 0.6 s delay, just after
        // the first move ends.
        GameObject.Find("Frame").transform.DOMoveX(10, 0.5f);
        GameObject.Find("Frame").transform.DOMoveX(0, 0.5f).SetDelay(0.6f);
      
    }

    void CallBursh()
    {
        GameObject.Find("LineDrawer").transform.DOLocalMoveX(0, 1);
        GameObject.Find("NextBtn").transform.DOLocalMove(new Vector2(11f, -2), 1);
        PanelBarInOut();
        PanelBtn.SetActive(false);
    }

    public void PanelBarInOut()
    {
        // When false, it rewinds and plays Bar2 and sets the flag true; when true, it plays Bar1
        // and sets it false. The Btn sound plays in both cases.
        if (barOnOff == false)    
        {
            PanelBtn.GetComponent<Image>().sprite = PaneBarBtnImage[0];
            GameObject.Find("Bar").GetComponent<DOTweenAnimation>().DORewind();
            GameObject.Find("Bar").GetComponent<DOTweenAnimation>().DOPlayById("Bar2");
            barOnOff = true;
            Debug.Log("In");
        }
        else if (barOnOff == true)
        {
            PanelBtn.GetComponent<Image>().sprite = PaneBarBtnImage[1];
            GameObject.Find("Bar").GetComponent<DOTweenAnimation>().DOPlayById("Bar1");
            barOnOff = false;
            Debug.Log("out");
        }
        SoundManager.PlaySfx("Btn");

    }

    void ActiveBarturnOff()
    {
        GameObject.Find("Bar").GetComponent<DOTweenAnimation>().DOPlayById("Bar1");
        PanelBtn.SetActive(false);
    }

    void Blast()
    {

        for (int i = 0; i < 5; i++)
        {
            // Five coins spawn at CoinSet's local origin, shrink to half scale and bounce to a
            // random point with x from -3 to 3 and y from -2 to -1.
            genInstance = Instantiate(CoinPreFab, Vector2.zero, Quaternion.identity, GameObject.Find("CoinSet").transform);
            genInstance.transform.localScale = new Vector2(0.5f , 0.5f);
            genInstance.transform.DOLocalJump(new Vector3(Random.Range(-3f, 3f), Random.Range(-2f, -1f)), 2, 1, 0.8f).SetEase(Ease.OutBounce);
        }

        Debug.Log("Blast call");
        CoinSystem.IncreaseCoin(100);

        // An ad shows when AdsCount is even before the increment: counts 0, 2 and 4 show one,
        // while 1 and 3 do not. The count rises by one either way.
        if (PlayerPrefs.GetInt("AdsCount") % 2 == 0)
        {
            AdsHandler.Instance.ShowUnityAd();
            PlayerPrefs.SetInt("AdsCount", PlayerPrefs.GetInt("AdsCount") + 1);
        }
        else 
        {
            PlayerPrefs.SetInt("AdsCount", PlayerPrefs.GetInt("AdsCount") + 1);
        }
      

    }
   
    void BackTotheSelection()
    {
        SceneManager.LoadScene("2Selection");
        SoundManager.PlaySfx("Btn");
    }

    void ReplayGame()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        SoundManager.PlaySfx("Btn");
    }
}
