/*
 * Bubble-popping screen. Start runs CreatBubble, which spawns 60 bubbles under BubbleSet at random
 * intervals, then slides Back and Replay in. Update raycasts each left click and pops a hit bubble
 * tagged Bubble. The pop count changes the MFace position and sprite and the Boy sprite at 9, 18
 * and 27 pops and on every pop after 35, where Blast pays coins once. Each pop plays myBubble on a
 * temporary self-destroying object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class ODD2Screen5 : MonoBehaviour
{
    public GameObject BubbleParticle;

    public Vector3[] FacePos;
    public Sprite[] Face;
    public Sprite[] BoyFace;

    int BubbleClickCount = 0;
    /// <summary>
    /// Guards Blast so coins are paid on the first pop after 35 only, not on each later one.
    /// </summary>
    bool singleBlast=false;

    public GameObject SingleBubbleInstance;

    public GameObject CoinPreFab;
    GameObject genInstance;

    public AudioClip myBubble;

    // Start is called before the first frame update
    void Start()
    {
        singleBlast = false;
        StartCoroutine(CreatBubble());
    }

    // Update is called once per frame
    void Update()
    {

        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;

            // A 3D raycast of up to 100 units, so bubbles need 3D colliders; 2D colliders are not
            // hit.
            if (Physics.Raycast(ray, out hit, 100))
            {
                if(hit.transform.tag== "Bubble")
                {
                    Debug.Log("click");
                    hit.transform.gameObject.GetComponent<_2dxFX_Jelly>().enabled = true;
                    // Disabling the collider keeps the same bubble from being counted again while
                    // it fades.
                    hit.transform.gameObject.GetComponent<BoxCollider>().enabled = false;

                    // Pausing the transform's tweens stops the rise and scaling started by
                    // BubbleMove.
                    hit.transform.DOPause();

                    hit.transform.GetComponent<SpriteRenderer>().DOFade(0, 1);

                    Instantiate(BubbleParticle, hit.transform.position, Quaternion.identity, hit.transform);

                    // The 1.2 s delay outlasts the 1 s fade, and the particle object is a child,
                    // so it is removed with the bubble.
                    Destroy(hit.transform.gameObject,1.2f);

                    BubbleClickCount++;
                    Debug.Log("Click ");
                    PlayIndependentSound(myBubble);
                    

                    // The exact matches fire once each; the last branch fires on every pop from 36
                    // on, so pop 36 and pop 40 both set the final faces.
                    if (BubbleClickCount==9)
                    {
                        // FacePos and BoyFace are read at indices 1 to 4 and Face at 1 and 2, so
                        // they need at least 5, 5 and 3 entries.
                        GameObject.Find("MFace").transform.localPosition = FacePos[1];
                        GameObject.Find("Boy").GetComponent<SpriteRenderer>().sprite = BoyFace[1];
                    }
                    else if (BubbleClickCount == 18)
                    {
                        GameObject.Find("MFace").transform.localPosition = FacePos[2];
                        GameObject.Find("Boy").GetComponent<SpriteRenderer>().sprite = BoyFace[2];
                        GameObject.Find("MFace").GetComponent<SpriteRenderer>().sprite = Face[1];
                    }
                    else if (BubbleClickCount == 27)
                    {
                        GameObject.Find("MFace").transform.localPosition = FacePos[3];
                        GameObject.Find("Boy").GetComponent<SpriteRenderer>().sprite = BoyFace[3];
                    }
                    else if (BubbleClickCount > 35)
                    {
                        Debug.Log("Click Task Complete");
                        GameObject.Find("MFace").transform.localPosition = FacePos[4];
                        GameObject.Find("Boy").GetComponent<SpriteRenderer>().sprite = BoyFace[4];
                        GameObject.Find("MFace").GetComponent<SpriteRenderer>().sprite = Face[2];

                        if (!singleBlast)
                        {
                            Blast();
                            singleBlast = true;
                        }
                        
                    }

                }
            }
        }
    }

    IEnumerator CreatBubble()
    {
       for(int i=0;i<60;i++)
       { 
         // Each bubble spawns at y -9 with a random x between -2.5 and 2.5, then 0.2 to 0.7 s pass
         // before the next one.
         Instantiate(SingleBubbleInstance, new Vector3(Random.Range(-2.5f, 2.5f), -9,0f), Quaternion.identity, GameObject.Find("BubbleSet").transform);
         yield return new WaitForSeconds(Random.Range(0.2f, 0.7f));
        }

        // Back and Replay appear only after all 60 spawns plus a further 0.4 to 1.5 s, whatever
        // the pop count.
        yield return new WaitForSeconds(Random.Range(0.4f, 1.5f));
        GameObject.Find("Back").transform.DOLocalMoveY(-0.7f, 1).SetEase(Ease.Linear);
        GameObject.Find("Replay").transform.DOLocalMoveY(-0.7f, 1).SetEase(Ease.Linear);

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
        // 50 coins when the pop count is 16 to 22 inclusive, otherwise 100.
        if(BubbleClickCount>=16&& BubbleClickCount<=22)
            CoinSystem.IncreaseCoin(50);
        else
            CoinSystem.IncreaseCoin(100);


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

    /// <summary>
    /// A new object per call lets pop sounds overlap; destroyEfxIndependentGO removes it after
    /// clip.length seconds, and a null clip throws before that is scheduled.
    /// </summary>
    public void PlayIndependentSound(AudioClip clip)
    {
        GameObject efx = new GameObject();
        efx.AddComponent<AudioSource>();
        efx.GetComponent<AudioSource>().clip = clip;

        efx.GetComponent<AudioSource>().Play();
        StartCoroutine("destroyEfxIndependentGO", new object[] { efx, efx.GetComponent<AudioSource>().clip.length });

    }

    IEnumerator destroyEfxIndependentGO(object[] parms)
    {
        float time = (float)parms[1];
        yield return new WaitForSeconds(time);

        Destroy((GameObject)parms[0]);
    }

}
