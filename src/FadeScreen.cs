using System.Collections;
using UnityEngine;

/// <summary>
/// On the "LoadingCanvas" prefab: fades its CanvasGroup in to opaque or out to clear over the given
/// seconds.
/// </summary>
public class FadeScreen : MonoBehaviour
{
    public void FadeInLoadingScreen(float seconds)
    {
        StartCoroutine(Fade(1, seconds));
    }

    public void FadeOutLoadingScreen(float seconds)
    {
        StartCoroutine(Fade(0, seconds));
    }

    IEnumerator Fade(float alpha, float seconds)
    {
        CanvasGroup group = GetComponent<CanvasGroup>();
        float from = group.alpha;
        for (float timer = 0; timer < seconds; timer += Time.deltaTime)
        {
            group.alpha = Mathf.Lerp(from, alpha, timer / seconds);
            yield return null;
        }
        group.alpha = alpha;
    }
}
