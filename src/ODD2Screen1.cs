/*
 * Title screen: starts the Bg music and shows a consent panel until LetsPlay is called. Once the
 * panel is gone, it slides the PlayBtn object to the origin.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class ODD2Screen1: MonoBehaviour
{
    public GameObject myGDPRPanel;

    void Start()
    {
        SoundManager.PlayMusic("Bg");

        // The GDPR key defaults to 0, so the panel shows until LetsPlay stores 1.
        if(PlayerPrefs.GetInt("GDPR", 0) == 0)
        {
            myGDPRPanel.SetActive(true);
        }
        else
        {
            myGDPRPanel.SetActive(false);
            GameObject.Find("PlayBtn").transform.DOMove(Vector3.zero,1);
        }
        
        AdsHandler.Instance.ShowChartboost();

    }

    public void LetsPlay()
    {
        PlayerPrefs.SetInt("GDPR", 1);
        myGDPRPanel.SetActive(false);
        GameObject.Find("PlayBtn").transform.DOMove(Vector3.zero, 1);
    }

    IEnumerator LoadNextLevel()
    {
        SoundManager.PlaySfx("Btn");
        // The one-second wait gives the Btn sound time before 2Selection loads.
        yield return new WaitForSeconds(1f);
        SceneManager.LoadScene("2Selection");
    }
}
