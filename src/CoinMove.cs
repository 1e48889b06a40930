/*
 * After 1.5 seconds the coin slides to MovePosition over one second. It shrinks to nothing from
 * 0.8 seconds into the slide and destroys itself one second after the slide begins.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class CoinMove : MonoBehaviour
{
    public Vector3 MovePosition;
    // Start is called before the first frame update
    IEnumerator Start()
    {
 
       
        yield return new WaitForSeconds(1.5f);
        this.gameObject.transform.DOLocalMove(MovePosition, 1).SetEase(Ease.OutSine);
      
        this.gameObject.transform.DOScale(Vector3.zero, 0.2f).SetEase(Ease.InBack).SetDelay(0.8f);
        yield return new WaitForSeconds(1f);
        Destroy(this.gameObject);

    }
   
}
