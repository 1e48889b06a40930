using UnityEngine;

/// <summary>
/// A tap released on this object's collider sends ActionUp to targetObject with itemNumber. A
/// disabled button sends nothing.
/// </summary>
public class cs2dButton : MonoBehaviour
{
    public GameObject targetObject;
    public string ActionUp;
    public int itemNumber;

    void OnMouseUp()
    {
        RaycastHit hit;
        if (enabled && Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, 100) && hit.transform == transform)
        {
            targetObject.SendMessage(ActionUp, itemNumber);
        }
    }
}
