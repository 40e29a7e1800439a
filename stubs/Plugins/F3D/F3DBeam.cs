// Stand-in for the FORGE3D effects asset: the beam component that casts a ray along its forward axis and keeps the nearest accepted hit.
using System.Collections.Generic;
using UnityEngine;

public class F3DBeam : MonoBehaviour
{
    /// <summary>
    /// Decides whether a hit counts; false passes on to the next hit along the ray.
    /// </summary>
    public delegate bool CheckRayResultCallback(Transform trans, RaycastHit hitInfo);

    public LayerMask layerMask;
    public float MaxBeamLength = 100f;

    /// <summary>
    /// The nearest hit the callback accepted on the last update; it is kept when a later update
    /// hits nothing.
    /// </summary>
    public RaycastHit hitPoint;

    private CheckRayResultCallback checkRayResult;

    public void SetCheckHitCallback(CheckRayResultCallback cb)
    {
        checkRayResult = cb;
    }

    void Update()
    {
        RaycastHit[] hits = Physics.RaycastAll(transform.position, transform.forward, MaxBeamLength, layerMask.value);
        List<RaycastHit> sorted = new List<RaycastHit>(hits);
        sorted.Sort((RaycastHit left, RaycastHit right) => left.distance.CompareTo(right.distance));
        foreach (RaycastHit hit in sorted)
        {
            if (checkRayResult == null || checkRayResult(transform, hit))
            {
                hitPoint = hit;
                break;
            }
        }
    }
}
