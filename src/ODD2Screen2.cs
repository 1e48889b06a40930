/*
 * Selection screen: Forward and Backward tween Scroll between the MovePos entries. Selection shows
 * an interstitial ad, fades a loading canvas in and out, then loads the scene for the chosen
 * number.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class ODD2Screen2 : MonoBehaviour
{
    public GameObject Scroll;
    public Vector3[] MovePos;
    int num = 0;
    // Start is called before the first frame update
    void Start()
    {
        AdsHandler.Instance.LoadUnityAD();

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Forward()
    {
        // num stays in 0 to MovePos.Length-1; with three positions, Forward stops at 2 and
        // Backward at 0, and extra presses do nothing.
        if (num < MovePos.Length-1)
        {
            num++;
            Scroll.transform.DOLocalMove(MovePos[num], 1);
        }
        
    }

    public void Backward()
    {
        if (num >0)
        {
            num--;
            Scroll.transform.DOLocalMove(MovePos[num], 1);
        }
       

    }

    public void Selection(int num)
    {
        StartCoroutine(ShowADs(num));
    }

    IEnumerator ShowADs(int num)
    {
        SoundManager.PlaySfx("complete");
        AdsHandler.Instance.ShowIntestitialAdmob();
        // LoadingCanvas is loaded from Resources and instantiated, and it is not destroyed here.
        GameObject loading = Instantiate(Resources.Load("LoadingCanvas") as GameObject);
        loading.GetComponent<FadeScreen>().FadeInLoadingScreen(0.1f);
        yield return new WaitForSeconds(0.1f);

        AdsHandler.Instance.ShowIntestitialAdmob();
        
        
        yield return new WaitForSeconds(0.4f);
        loading.GetComponent<FadeScreen>().FadeOutLoadingScreen(1.4f);

        // About 1.5 seconds pass in all before the switch: 0.1, then 0.4, then 1.0.
        yield return new WaitForSeconds(1.0f);
        // The parameter hides the num field; values other than 1 to 6 load no scene.
        switch (num)
        {
            case 1:
                SceneManager.LoadScene("3ScreenCleaner");
                break;
            case 2:
                SceneManager.LoadScene("6GrassScreen");
                break;
            case 3:
                SceneManager.LoadScene("4ScreenSoapCutting");
                break;
            case 4:
                SceneManager.LoadScene("5ScreenBubble");
                break;
            case 5:
                SceneManager.LoadScene("7ScreenClayBall");
                break;
            case 6:
                SceneManager.LoadScene("8SlimePress");
                break;

        }
       
    }
   
}
