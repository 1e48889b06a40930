/*
 * Drives a press-and-hold squeezing minigame: the player picks a color, holds a button to squeeze
 * two mix objects with DOTween animations, and each full hold moves the mix to the next sprite
 * stage. Scene objects are looked up by name with GameObject.Find on every call, so objects such
 * as "MBMix1", "Hand" and "Needle" must exist and be active, or the call throws. Pressing starts
 * 3-second tweens, and the needle tween's completion calls ChangeImage; PressingUp pauses them and
 * eases everything back. ChangeImage, SelectionSlime and ResetItems share numPress and
 * GameManager.Instance.ItemColorSelect to pick sprites, and the final stage reveals buttons and
 * spawns coins through BtnCall and Blast.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;

using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine.UI;
using GleyMobileAds;
using ChartboostSDK;
using GoogleMobileAds.Api;

public class ODDPressing : MonoBehaviour
{
    /// <summary>
    /// Stage sprites for each color, indexed by ItemColorSelect - 1: Frist at the start, Second
    /// after the first full hold, Third after the second. A selection of 0, or one past the array
    /// length, throws.
    /// </summary>
    public Sprite[] Frist;
    public Sprite[] Second;
    public Sprite[] Third;

    /// <summary>
    /// Counts full holds (needle tween finished) since the last ResetItems; ChangeImage picks the
    /// sprite stage from it.
    /// </summary>
    int numPress;
    bool showAds;
    public GameObject CoinPreFab;
    /// <summary>
    /// Holds only the coin most recently spawned by Blast.
    /// </summary>
    GameObject genInstance;
    public GameObject PanelBtn;
    public Sprite[] PaneBarBtnImage;
    /// <summary>
    /// Flipped by PanelBarInOut: when false the next toggle plays Bar2, when true it plays Bar1.
    /// </summary>
    bool barOnOff;


    /// <summary>
    /// select is 1-based, so choosing 1 shows Frist[0]; MBMix1 moves to its local origin and
    /// NextBtn slides to (-1, -3) over one second.
    /// </summary>
    public void SelectionSlime(int select)
    {
        GameManager.Instance.ItemColorSelect = select;
        GameObject.Find("MBMix1").transform.DOLocalMove(Vector3.zero, 1);
        GameObject.Find("MBMix1").GetComponent<SpriteRenderer>().sprite = Frist[GameManager.Instance.ItemColorSelect - 1];
        GameObject.Find("NextBtn").transform.DOLocalMove(new Vector2(-1,-3), 1);
    }

      

    void ActiveHandCall()
    {
        // ChangeLayer runs only when the hand finishes moving, so MBMix2 gets sorting order 22
        // after the hand arrives.
        GameObject.Find("Hand").transform.DOLocalMove(Vector3.zero, 1).OnComplete(ChangeLayer);
        GameObject.Find("MBMix2").GetComponent<SpriteRenderer>().sprite = Frist[GameManager.Instance.ItemColorSelect - 1];
        GameObject.Find("NextBtn").transform.DOLocalMove(new Vector2(11, -3), 1);
        PanelBtn.SetActive(false);
        // Toggles the bar, so which clip plays depends on the current barOnOff.
        PanelBarInOut();
    }

    void ChangeLayer(){
          GameObject.Find("MBMix2").GetComponent<SpriteRenderer>().sortingOrder = 22;
      }

    // Update is called once per frame
    void Update()
    {
    }





    public void Pressing()
    {
       
            // Running tweens on each object are paused before new ones start, so a press that
            // interrupts a release does not leave two tweens driving one transform.
            GameObject.Find("Hand1").transform.DOPause();
            GameObject.Find("Hand2").transform.DOPause();
            GameObject.Find("Hand1").transform.DOScale(0.8f, 3).SetEase(Ease.Linear);
            GameObject.Find("Hand2").transform.DOScale(0.8f, 3).SetEase(Ease.Linear);
            GameObject.Find("MBMix2").transform.DOPause();
            GameObject.Find("MBMix2").transform.DOScaleY(1, 3).SetEase(Ease.Linear);
            GameObject.Find("MBMix1").transform.DOPause();
            GameObject.Find("MBMix1").transform.DOScaleX(1, 3).SetEase(Ease.Linear);
            GameObject.Find("Needle").transform.DOPause();
            // Only this tween has a completion callback, so ChangeImage is reached only when the
            // needle finishes its full 3-second turn while the button is held.
            GameObject.Find("Needle").transform.DOLocalRotateQuaternion(Quaternion.Euler(0, 0, -90), 3).SetEase(Ease.Linear).OnComplete(ChangeImage);
        
    }
    public void PressingUp()
    {
       
            // On release the hands and mix ease back over 0.5 seconds, and the needle returns to
            // 90 degrees over 1 second.
            GameObject.Find("Hand1").transform.DOPause();
            GameObject.Find("Hand2").transform.DOPause();
            GameObject.Find("Hand1").transform.DOScale(1, 0.5f).SetEase(Ease.Linear);
            GameObject.Find("Hand2").transform.DOScale(1, 0.5f).SetEase(Ease.Linear);
            GameObject.Find("MBMix2").transform.DOPause();
            GameObject.Find("MBMix2").transform.DOScaleY(0.7f, 0.5f).SetEase(Ease.Linear);
            GameObject.Find("MBMix1").transform.DOPause();
            GameObject.Find("MBMix1").transform.DOScaleX(0.7f, 0.5f).SetEase(Ease.Linear);
            GameObject.Find("Needle").transform.DOPause();
            GameObject.Find("Needle").transform.DOLocalRotateQuaternion(Quaternion.Euler(0, 0, 90), 1).SetEase(Ease.Linear);
        
       
            
    }


   public void ChangeImage()
   {
        // Example: the first full hold sets numPress to 1 and shows Second; the second sets it to
        // 2 and runs the else branch; each later hold before ResetItems runs that branch again and
        // adds another 100 coins.
        numPress++;
       if(numPress==1)
        {
            GameObject.Find("MBMix1").GetComponent<SpriteRenderer>().sprite = Second[GameManager.Instance.ItemColorSelect - 1];
            GameObject.Find("MBMix2").GetComponent<SpriteRenderer>().sprite = Second[GameManager.Instance.ItemColorSelect - 1];
        }
       else
        {
            BtnCall();
            Blast();
            Debug.Log("Btn and blast  Call ");
            GameObject.Find("MBMix1").GetComponent<SpriteRenderer>().sprite = Third[GameManager.Instance.ItemColorSelect - 1];
            GameObject.Find("MBMix2").GetComponent<SpriteRenderer>().sprite = Third[GameManager.Instance.ItemColorSelect - 1];
            // The hand's completion calls ChangeLayer, which replaces the order 20 set just below
            // with 22 one second later, while the renderer stays disabled.
            GameObject.Find("Hand").transform.DOLocalMove(new Vector3(0, -7, 0), 1).OnComplete(ChangeLayer);
            GameObject.Find("MBMix2").GetComponent<SpriteRenderer>().sortingOrder = 20;
            GameObject.Find("MBMix2").GetComponent<SpriteRenderer>().enabled = false;
            
            GameObject.Find("Needle").transform.DOLocalRotateQuaternion(Quaternion.Euler(0, 0, 90), 1).SetEase(Ease.Linear);
           
        }
      
   }

    void BtnCall()
    {
        // Brings Back and Replay to local y -0.7 and stretches MBMix1 to 0.7 by 1.3.
        GameObject.Find("Back").transform.DOLocalMoveY(-0.7f, 1).SetEase(Ease.Linear);
        GameObject.Find("Replay").transform.DOLocalMoveY(-0.7f, 1).SetEase(Ease.Linear);
        GameObject.Find("MBMix1").transform.DOPause();
        GameObject.Find("MBMix1").transform.DOPause();
        GameObject.Find("MBMix1").transform.DOScaleY(1.3f, 0.5f).SetEase(Ease.Linear);
        GameObject.Find("MBMix1").transform.DOScaleX(0.7f, 0.5f).SetEase(Ease.Linear);
        if(!showAds)
        {
            showAds = true;
        }
        else
        {
            showAds = false;
        }
    }

    void ResetItems()
    {
        // Moves RestBtn to y -13 almost at once and restores the first-stage sprites.
        GameObject.Find("RestBtn").transform.DOLocalMove(new Vector3(0, -13, 0), 0.1f);
        GameObject.Find("MBMix1").GetComponent<SpriteRenderer>().sprite = Frist[GameManager.Instance.ItemColorSelect - 1];
        GameObject.Find("MBMix2").GetComponent<SpriteRenderer>().sprite = Frist[GameManager.Instance.ItemColorSelect - 1];
        GameObject.Find("Hand").transform.DOLocalMove(Vector3.zero, 1).OnComplete(ChangeLayer);
        // Order 19 holds only until the hand tween's ChangeLayer callback sets 22 one second
        // later.
        GameObject.Find("MBMix2").GetComponent<SpriteRenderer>().sortingOrder = 19;
        GameObject.Find("MBMix2").GetComponent<SpriteRenderer>().enabled = true;
       // With numPress at zero, the next full hold shows the Second sprites again.
       numPress = 0;

    }
    
    public void Home()
    {
        SoundManager.PlaySfx("SlimePunch");
        SceneManager.LoadScene("SMScene1");
    }
    public void Rate()
    {
        SoundManager.PlaySfx("SlimePunch");
        // Builds the store page address from Application.identifier, the running app's package
        // name.
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.identifier);
    }




    void Blast()
    {
        for (int k = 0; k < 5; k++)
        {
            // With a parent given, Instantiate treats the position as world space, so each coin
            // starts at the world origin as a child of CoinSet, while the jump target below is
            // local to CoinSet.
            genInstance = Instantiate(CoinPreFab, Vector2.zero, Quaternion.identity, GameObject.Find("CoinSet").transform);  // Just Spwan Here

            genInstance.transform.localScale = new Vector2(0.5f, 0.5f);
            // Jumps to a random local point with x in -3..3 and y in -2..-1, at height 2, in one
            // arc over 0.8 seconds.
            genInstance.transform.DOLocalJump(new Vector3(Random.Range(-3f, 3f), Random.Range(-2f, -1f)), 2, 1, 0.8f, false).SetEase(Ease.OutBounce);


        }

        Debug.Log("Blast call");
        // The 100 coins are added once per Blast, not once per spawned coin.
        CoinSystem.IncreaseCoin(100);
    }
    void BackTotheSelection()
    {
      
        SceneManager.LoadScene("2Selection");
    }
     private void ReplayGame()
    {
 
        // Reloading the active scene by name recreates this component, so all of its fields start
        // over.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

     public void PanelBarInOut()
     {
         switch (barOnOff)
         {
             case false:
                 PanelBtn.GetComponent<Image>().sprite = PaneBarBtnImage[0];
                 // This branch rewinds the Bar animation before playing Bar2, while the Bar1
                 // branch plays without a rewind.
                 GameObject.Find("Bar").GetComponent<DOTweenAnimation>().DORewind();
                 GameObject.Find("Bar").GetComponent<DOTweenAnimation>().DOPlayById("Bar2");
                 barOnOff = true;
                 break;
             case true:
                 PanelBtn.GetComponent<Image>().sprite = PaneBarBtnImage[1];
                 GameObject.Find("Bar").GetComponent<DOTweenAnimation>().DOPlayById("Bar1");
                 barOnOff = false;
                 break;
             default:
                 break;
         }
     }

     void ActiveBarturnOff()
     {
         // Plays Bar1 without changing barOnOff, so a later PanelBarInOut still acts on the
         // earlier state.
         GameObject.Find("Bar").GetComponent<DOTweenAnimation>().DOPlayById("Bar1");
         PanelBtn.SetActive(false);
     }



}
