using UnityEngine;

public class FrameRemove : MonoBehaviour
{
    public string name;

    // Update is called once per frame
    void Update()
    {
        // Checks every frame, so the frame disappears as soon as its picture key is saved as
        // "Clean".
        if (name != null)
        {
            if (PlayerPrefs.GetString(name)=="Clean")
            {
                Destroy(gameObject);
            }
        }
    }
}
