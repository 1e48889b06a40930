/*
 * Runs a clay-ball scene. Each ClaySelection call spawns a ball of the chosen type into the next
 * slot, "P (1)" to "P (9)", wires a cs2dButton on it back to ClayBallClicks, and tracks it in
 * ClayBallIns. After the ninth ball the panel bar is toggled and PanelBtn is hidden. Each click on
 * a ball advances its ClickValue counter and swaps its sprite to the matching frame of that type's
 * image group; a child sprite appears once the ball reports ClickComplete. TotalCompleteCheck
 * counts finished balls and at nine runs Blast and reveals the Back and Replay buttons.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;
using DG.Tweening.Plugins.Options;
using UnityEngine.UI;

public class ODD2Screen7 : MonoBehaviour
{
    /// <summary>
    /// Unity's Inspector does not show jagged arrays, so each clay type's list of frames is wrapped
    /// in this struct.
    /// </summary>
    [System.Serializable]
    public struct ImageSet
    {
        public Sprite[] imageGroup;
    }
    public   ImageSet[] ClayImages;
 

    public GameObject ClayInstance;
 
    int clicknum;
    public AudioClip[] clicks;
    public List<GameObject>  ClayBallIns;

    bool isClick;
    int clickHitCount;

    int TotalCheck;

    //Panel button
    public GameObject PanelBtn;
    public Sprite[] PaneBarBtnImage;
    bool barOnOff = false;

    //Coinn Blast
    public GameObject CoinPreFab;
    GameObject genInstance;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ClaySelection(int clay)
    {
        // Values 0 to 8 pass, so nine balls are made; the slot name uses the value after the
        // increment, giving P (1) to P (9).
        if (clicknum <= 8)
        {
            clicknum++;

            GameObject ClayBallIn = Instantiate(ClayInstance, Vector3.zero, Quaternion.identity, GameObject.Find("P (" + clicknum + ")").transform);
            // clay is 1-based: clay 2 takes ClayImages[1], with frame 0 as the starting look.
            ClayBallIn.GetComponent<SpriteRenderer>().sprite= ClayImages[clay - 1].imageGroup[0];
            ClayBallIn.transform.DOScale(Vector3.one, 0.3f).SetEase(Ease.OutBack);
            ClayBallIn.transform.DOLocalJump(Vector3.zero,2, 2, 1).SetDelay(0.5f);

            ClayBallIn.AddComponent<cs2dButton>().targetObject = this.gameObject;
            ClayBallIn.GetComponent<cs2dButton>().ActionUp = "ClayBallClicks";
            ClayBallIn.GetComponent<cs2dButton>().itemNumber = clay;
            ClayBallIn.AddComponent<ClickValue>();
            // The collider is resized to a 1.5 by 1.5 hit area.
            ClayBallIn.GetComponent<BoxCollider>().size = new Vector2(1.5f, 1.5f);

            ClayBallIns.Add(ClayBallIn);

            if (clicknum == 9 && isClick == false)
            {
                isClick = true;
                PanelBarInOut();
                PanelBtn.SetActive(false);

                // Colliders on all tracked balls are switched on once the ninth ball exists.
                for(int i=0;i< ClayBallIns.Count; i++)
                {
                    ClayBallIns[i].GetComponent<BoxCollider>().enabled = true;
                }
            }
        }
        else
        {
            // Calls after the ninth ball close the panel only once, guarded by isClick.
            if(!isClick)
            {
                PanelBarInOut();
                PanelBtn.SetActive(false);
                isClick = true;
            }
         
        }

    }


    public void PlayIndependentSound(AudioClip clip)
    {
        GameObject Go = new GameObject();
        Go.AddComponent<AudioSource>();
        Go.GetComponent<AudioSource>().clip = clip;
        Go.GetComponent<AudioSource>().Play();

        // The coroutine is started by name with the object and the clip length packed in an object
        // array, so the temporary AudioSource object is destroyed after the clip has had time to
        // play.
        StartCoroutine("destroyEfxIndependentGO", new object[] { Go, Go.GetComponent<AudioSource>().clip.length });

    }
    IEnumerator destroyEfxIndependentGO(object[] parms)
    {
        float time = (float)parms[1];
        yield return new WaitForSeconds(time);
            Destroy((GameObject)parms[0]);
    }

    public void ClayBallClicks(int num)
    {
        // The clicked ball is found by a 3D raycast from the pointer, reaching up to 100 units; it
        // needs a collider tagged Clay, and num picks the image group.
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit;


        if (Physics.Raycast(ray, out hit, 100))
        {
            if (hit.transform.tag == "Clay")
            {
                clickHitCount++;

                hit.transform.gameObject.GetComponent<ClickValue>().ClickIncrease();
                // myCurrentClick, read after ClickIncrease, picks the frame, so it must stay
                // within that group's sprite array.
                int cc = hit.transform.gameObject.GetComponent<ClickValue>().myCurrentClick;
                hit.transform.gameObject.GetComponent<SpriteRenderer>().sprite = ClayImages[num - 1].imageGroup[cc];

                PlayIndependentSound(clicks[Random.Range(0,clicks.Length)]);

                if (hit.transform.gameObject.GetComponent<ClickValue>().ClickComplete == true)
                {
                    // CLAY BALL CLICK DISABLE 
                    hit.transform.gameObject.GetComponent<cs2dButton>().enabled = false;
                    // Child 0 holds a sprite that is revealed when the ball is done.
                    hit.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().enabled = true;

                    Debug.Log("Great, off the button");

                }
            }
        }

    }
    public void TotalCompleteCheck()
    {
        TotalCheck++;
        // Nine matches the nine balls, and only a count of exactly nine runs the reward, so it
        // runs once.
        if (TotalCheck == 9)
        {
            Debug.Log("Finally  Complete Every thing..  Good.");

            Blast();
            GameObject.Find("Back").transform.DOLocalMoveY(-1, 1).SetEase(Ease.Linear);
            GameObject.Find("Replay").transform.DOLocalMoveY(-1, 1).SetEase(Ease.Linear);

        }

        Debug.Log("total..  Good.");
    }

    public void PanelBarInOut()
    {
        // When barOnOff is false, Bar is rewound and plays the Bar2 tween; when it is true, Bar
        // plays Bar1. Each call flips the flag and swaps the PanelBtn sprite.
        if (barOnOff == false)
        {
            PanelBtn.GetComponent<Image>().sprite = PaneBarBtnImage[0];

            GameObject.Find("Bar").transform.DOPause();
            GameObject.Find("Bar").GetComponent<DOTweenAnimation>().DORewind();
            GameObject.Find("Bar").GetComponent<DOTweenAnimation>().DOPlayById("Bar2");
            barOnOff = true;
            Debug.Log("In");
        }
        else if (barOnOff == true)
        {
            PanelBtn.GetComponent<Image>().sprite = PaneBarBtnImage[1];

            GameObject.Find("Bar").transform.DOPause();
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
            genInstance = Instantiate(CoinPreFab, Vector2.zero, Quaternion.identity, GameObject.Find("CoinSet").transform);
            genInstance.transform.localScale = new Vector2(0.5f, 0.5f);

            genInstance.transform.DOLocalJump(new Vector3(Random.Range(-3f, 3f), Random.Range(-2f, -1f)), 2, 1, 0.8f).SetEase(Ease.OutBounce);


        }

        Debug.Log("Blast call");

        CoinSystem.IncreaseCoin(100);

        // AdsCount lives in PlayerPrefs and the other scenes' Blast reads it too, so the
        // alternation carries across scenes.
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
        SoundManager.PlaySfx("Btn");
        SceneManager.LoadScene("2Selection");
    }

    void ReplayGame()
    {
        SoundManager.PlaySfx("Btn");
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

}
