/*
 * Relays Complete calls to Receiver by sending it the MethodName message.
 */
using UnityEngine;
using DG.Tweening;

public class AnimationComplete : MonoBehaviour
{
    public GameObject Receiver;
    public string MethodName;
    public void Complete()
    {
        Receiver.SendMessage(MethodName);
    }
}
