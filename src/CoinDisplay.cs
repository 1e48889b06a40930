  /*
   * Shows the saved coin total on this object's TextMesh and reacts to CoinSystem events,
   * subscribing in OnEnable and unsubscribing in OnDisable. A decrease rewrites the total at once
   * and plays the CoinDrop particles and the CoinDropS sound, both found by name. An increase
   * starts CountTo, which animates from the old total toward old plus added and then writes the
   * exact sum.
   */
  using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CoinDisplay : MonoBehaviour
{
    bool isLog = GameManager.Instance.islog;

    private void OnEnable()
    {
        CoinSystem.OnDecreaseAmount += CoinSystem_OnDecreaseAmount;
        CoinSystem.OnIncreaseAmount += CoinSystem_OnIncreaseAmount;
    }

    private void CoinSystem_OnDecreaseAmount()
    {
        gameObject.GetComponent<TextMesh>().text = CoinSystem.GetCoin().ToString();

        GameObject.Find("CoinDrop").GetComponent<ParticleSystem>().Play();
        GameObject.Find("CoinDropS").GetComponent<AudioSource>().Play();

        if (isLog)
            Debug.Log("Decrease amount Change Effect from coin display");

    }

    private void CoinSystem_OnIncreaseAmount()
    {
        StartCoroutine(CountTo());

        if (isLog)
            Debug.Log("Amount  Increase from coin display");

    }

    private void OnDisable()
    {
        CoinSystem.OnDecreaseAmount -= CoinSystem_OnDecreaseAmount;
        CoinSystem.OnIncreaseAmount -= CoinSystem_OnIncreaseAmount;
    }
    void Start()
    {
        gameObject.GetComponent<TextMesh>().text = CoinSystem.GetCoin().ToString();
    }

    public float duration = 1;

    IEnumerator CountTo()
    {
        // CoinSystem.IncreaseCoin sets both values just before it raises OnIncreaseAmount, so they
        // describe the latest increase.
        int score = CoinSystem.GetOldCoin(); // Old Coin

        int target = CoinSystem.GetAdditionalCoin(); // Addition value

        int TargetScore = score + target;

        Debug.Log("progress , score " + score + " : target " + target);

        // The timer adds 0.1 per frame rather than elapsed time, so the count-up lasts a fixed
        // number of frames; a duration of 2 gives about twenty frames.
        for (float timer = 0; timer <= duration; timer += 0.1f)
        {
            float progress = timer / duration;

            // Lerps from the already moved score, so it speeds up. Example: 500 to 600 reads 500,
            // 501, 503... and stops short of 600; the final write below shows the target.
            score = (int)Mathf.Lerp(score, TargetScore, progress);
            gameObject.GetComponent<TextMesh>().text = score.ToString();
            yield return null;
        }
        yield return new WaitForSeconds(duration);
        // Display finished target score number..
        gameObject.GetComponent<TextMesh>().text = TargetScore.ToString();
    }
}
