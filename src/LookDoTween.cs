/*
 * Resets local rotation to identity on each update of the DOTweenPath tween, so the object keeps
 * an unrotated pose along the path.
 */
using UnityEngine;
using DG.Tweening;
public class LookDoTween : MonoBehaviour
{
    void Start()
    {
        DOTweenPath path = GetComponent<DOTweenPath>();
        Tween t = path.GetTween();
        t.OnUpdate(OnPathUpdate);
    }

    protected void OnPathUpdate()
    {

        this.transform.localRotation = Quaternion.identity;
        Debug.Log("Look Roation");
    }
}
