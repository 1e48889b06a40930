using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LoadNextScene : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
     
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void LoadNewLevel()
    {
        StartCoroutine(NextLevel());
    }
    /// <summary>
    /// WaitForSeconds uses scaled time, so a timeScale of 0 stalls the load. Each call starts
    /// another coroutine.
    /// </summary>
    IEnumerator NextLevel()
    {
        yield return new WaitForSeconds(2);      
        SceneManager.LoadScene("1MainMenu");      
    }


}
