/*
 * Shared camera state: whether a scripted move runs, and the aim point, initialized from forward.
 */
using UnityEngine;

public class LookAtThing : MonoBehaviour
{
    public bool move;
    public Vector3 lookAtThing = Vector3.zero;

    void Awake()
    {
        lookAtThing = transform.forward;
    }
}
