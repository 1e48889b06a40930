/*
 * Reacts to 3D trigger contacts with objects tagged SoapLayer. The piece is unmasked and handed to
 * gravity so it falls. The cutting sound plays on the shared SoapCutt source and again on a
 * temporary object that removes itself when the clip ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ColliderTrigger : MonoBehaviour
{
    int count=0;
    bool isgo=false;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnTriggerEnter(Collider colid)
    {
        if (colid.gameObject.tag == "SoapLayer")
        {
            // Each SoapLayer contact adds one, including repeat contacts with the same piece.
            count++;
            Debug.Log("Soap Cutting.");

            colid.gameObject.GetComponent<SpriteRenderer>().maskInteraction = SpriteMaskInteraction.None;
            colid.gameObject.GetComponent<Rigidbody>().useGravity = true;

            GameObject.Find("SoapCutt").GetComponent<AudioSource>().Play();

            PlayIndependentSound(GameObject.Find("SoapCutt").GetComponent<AudioSource>().clip);

        }
    
    
    }

    public void PlayIndependentSound(AudioClip clip)
    {
        GameObject efx = new GameObject();
        efx.AddComponent<AudioSource>();
        efx.GetComponent<AudioSource>().clip = clip;

        efx.GetComponent<AudioSource>().Play();
        // StartCoroutine by name passes a single argument, so the object and the clip length
        // travel together in an object array; a null clip throws here after Play and before
        // anything is scheduled.
        StartCoroutine("destroyEfxIndependentGO", new object[] { efx, efx.GetComponent<AudioSource>().clip.length });

    }

    IEnumerator destroyEfxIndependentGO(object[] parms)
    {
        // The length was boxed as a float, so this unboxing cast matches it.
        float time = (float)parms[1];
        yield return new WaitForSeconds(time);

        Destroy((GameObject)parms[0]);
    }
}
