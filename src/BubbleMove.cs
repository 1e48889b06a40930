using DG.Tweening;
using UnityEngine;

public class BubbleMove : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Rises to local y 10 over a random 5 to 10 whole seconds; the int Random.Range excludes
        // 10.
        gameObject.transform.DOLocalMoveY(10,Random.Range(5,10)).SetEase(Ease.Linear);

        float RandomSize=Random.Range(0.6f,1.2f);
        gameObject.transform.DOScale(new Vector2(RandomSize,RandomSize),0.2f).SetEase(Ease.InBack);


    }

}
