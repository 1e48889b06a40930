/*
 * Runs a two-stage scene. While isCarDriving is true, Update moves the object named Car toward the
 * held pointer and turns it to face the pointer. It also relays press, drag and release to a
 * DragDrop2D found in the scene, and starts or stops the CutPart particles. GrassCuttingComplete
 * ends that stage: it hides Grass, drives Car away and enables the cs2dButton on Bug1 to Bug6.
 * BugsKill counts hits, and on the sixth it calls Blast, which spawns five coins, credits 100
 * coins and shows an ad when the stored AdsCount is even. It then slides Back and Replay into
 * view.
 */
using UnityEngine;
using CarterGames.Assets.AudioManager;
using DG.Tweening;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ODD2Screen6 : MonoBehaviour
{

    bool isCarDriving;
    public GameObject CoinPreFab;
    GameObject genInstance;

    int clickcount;

    public float speed = 0.1f;

    // Start is called before the first frame update
    void Start()
    {
        isCarDriving = true;
    }

    // Update is called once per frame
    void Update()
    {


        if (isCarDriving)
        {
            if (Input.GetMouseButtonDown(0))
            {
                FindObjectOfType<DragDrop2D>().OnMouseDown();
                GameObject.Find("CutPart1").GetComponent<ParticleSystem>().Play();
                GameObject.Find("CutPart2").GetComponent<ParticleSystem>().Play();
            }

            if (Input.GetMouseButtonUp(0))
            {
                FindObjectOfType<DragDrop2D>().OnMouseUp();

                GameObject.Find("CutPart1").GetComponent<ParticleSystem>().Stop();
                GameObject.Find("CutPart2").GetComponent<ParticleSystem>().Stop();
            }
            if (Input.GetMouseButton(0))
            {
                Vector3 mousePosition;
                mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                mousePosition.z = 0;

                // MoveTowards caps each frame's step at 4 units per second, so Car trails a fast
                // pointer.
                GameObject.Find("Car").transform.position = Vector3.MoveTowards(GameObject.Find("Car").transform.position, mousePosition, Time.deltaTime * 4);
                // Setting transform.up to this offset turns Car's local up axis toward the
                // pointer; the offset is taken after the move.
                Vector2 up = new Vector2((mousePosition.x - GameObject.Find("Car").transform.position.x), (mousePosition.y - GameObject.Find("Car").transform.position.y));
                GameObject.Find("Car").transform.up = up;

                FindObjectOfType<DragDrop2D>().OnMouseDrag();
            }
        }

    }

    public void GrassCuttingComplete()
    {
        GameObject.Find("Grass").GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find("Car").transform.DOLocalMove(new Vector2(0, 12), 2f);
        isCarDriving = false;
        // Bug names run from 1 to 6, matching the count of six that BugsKill waits for.
        for (int i = 1; i <= 6; i++)
        {
            GameObject.Find("Bug" + i).GetComponent<cs2dButton>().enabled = true;
        }
        GameObject.Find("GrassCutter").GetComponent<AudioSource>().Stop();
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

        // A missing AdsCount reads as 0, so calls 1, 3, 5 and so on show an ad; both branches add
        // one.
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
        SceneManager.LoadScene("2Selection");
        SoundManager.PlaySfx("Btn");
    }

    void ReplayGame()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        SoundManager.PlaySfx("Btn");
    }


    public void BugsKill(int num)
    {
        GameObject.Find("Bug" + num).GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find("Bug" + num).GetComponent<cs2dButton>().enabled = false;
        // DOPause halts the tweens on the bug's transform, so a hidden bug stops moving.
        GameObject.Find("Bug" + num).transform.DOPause();

        Debug.Log("Bug" + num);
        clickcount++;

        // Only a count of exactly 6 triggers the reward, so it runs once; later calls push
        // clickcount past 6 without repeating it.
        if (clickcount == 6)
        {
            Blast();
            GameObject.Find("Back").transform.DOLocalMoveY(-1, 1).SetEase(Ease.Linear);
            GameObject.Find("Replay").transform.DOLocalMoveY(-1, 1).SetEase(Ease.Linear);
        }

        GameObject.Find("BugHit").GetComponent<AudioSource>().Play();
    }
}
