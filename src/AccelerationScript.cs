using UnityEngine;

/// <summary>
/// Moves the object sideways by device tilt and clamps its world x to the minimum..maximum range.
/// </summary>
public class AccelerationScript : MonoBehaviour
{
    [SerializeField]
    float maximum, minimum; //Maximum and Minimum horizontal positon (right-left)
    public float speed = 0.005f; // speed of the horizontal movement
    [SerializeField]
    bool neg = false; //if you want to invert the direction of the movement

    void Start()
    {
        Debug.Log("Yield");
    }

    void Update()
    {
        if (neg)
        {
            transform.Translate(-Input.acceleration.x * speed * Time.deltaTime, 0,0); 
        }
        else
        {
            transform.Translate(Input.acceleration.x  * speed * Time.deltaTime,0,0);
        }

        if (transform.position.x > maximum)
        {
            // Clamping also forces z to 0.
            gameObject.transform.position =new Vector3(maximum,gameObject.transform.position.y,0);
        }
        if (transform.position.x < minimum)
        {
            gameObject.transform.position = new Vector3(minimum, gameObject.transform.position.y, 0);
        }
    }
}
