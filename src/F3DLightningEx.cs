/*
 * Drives a lightning beam from this transform. Each frame it updates every F3DLightInfo and then
 * box-casts forward. It then keeps the nearest hit that passes an optional filter callback. It
 * stretches each light's line renderer, impact and muzzle transforms and texture tiling to the
 * resulting length. An accepted hit is sent up the hierarchy as xHitTarget. OnSpawned and
 * OnDespawned are forwarded only to lights with isReceiverSpawned set. Awake runs InfoInit on
 * every light before Update first touches them.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class F3DLightningEx : MonoBehaviour
{
    /// <summary>
    /// Gets this beam's transform and one candidate hit, and returns true to accept that hit as the
    /// beam's target.
    /// </summary>
    public delegate bool CheckRayResultCallback(Transform trans, RaycastHit hitInfo);

    public LayerMask layerMask;
    public Vector3 rayOffset = Vector3.zero;
    /// <summary>
    /// Serves both as the cast distance and as the beam length when no hit is accepted.
    /// </summary>
    public float MaxBeamLength;
    public F3DLightInfo[] f3dLightInfos;

    /// <summary>
    /// The hit accepted in the last cast. It is reset to a default value each cast, so its collider
    /// is null when nothing was accepted.
    /// </summary>
    public RaycastHit hitPoint;

    private Transform mTrans;
    private float beamLength = 0;

    private Vector3 rayImpactPos = Vector3.zero;
    private Vector3 rayMuzzlePos = Vector3.zero;

    private float sphereCastRadius = 0.15f;

    void Awake()
    {
        mTrans = transform;

        for (int i = 0; i < f3dLightInfos.Length; i++)
        {
            f3dLightInfos[i].InfoInit();
        }
    }

    void Update()
    {
        for (int i = 0; i < f3dLightInfos.Length; i++)
        {
            f3dLightInfos[i].InfoUpdate();
        }
        Raycast();
    }

    void OnSpawned()
    {
        for (int i = 0; i < f3dLightInfos.Length; i++)
        {
            if (f3dLightInfos[i].isReceiverSpawned)
            {
                f3dLightInfos[i].OnSpawned();
            }
        }
    }

    void OnDespawned()
    {
        for (int i = 0; i < f3dLightInfos.Length; i++)
        {
            if (f3dLightInfos[i].isReceiverSpawned)
            {
                f3dLightInfos[i].OnDespawned();
            }
        }
    }
    /// <summary>
    /// While this is null, the nearest hit is always accepted.
    /// </summary>
    CheckRayResultCallback _checkRayResult = null;
    public void SetCheckHitCallback(CheckRayResultCallback cb)
    {
        _checkRayResult = cb;
    }

    /// <summary>
    /// Passed as the half extents of the cast box. The box uses Quaternion.identity, so it stays
    /// world-aligned however this transform is rotated.
    /// </summary>
    public Vector3 boxSize = Vector3.zero;
    /// <summary>
    /// Fixed buffer for the non-allocating cast; at most 20 hits are reported per frame and any
    /// beyond that are dropped.
    /// </summary>
    public RaycastHit[] hitInfos = new RaycastHit[20];
    /// <summary>
    /// Reused each frame to hold the reported hits while they are sorted by distance.
    /// </summary>
    public List<RaycastHit> cacheHitInfos = new List<RaycastHit>();

    void Raycast()
    {
        // The non-allocating cast does not return hits in distance order, which is why they are
        // copied and sorted below.
        int hitCount = Physics.BoxCastNonAlloc(mTrans.position, boxSize, mTrans.forward, hitInfos, Quaternion.identity, MaxBeamLength, layerMask.value);
        if (hitCount > 0)
        {
            // 排序
            cacheHitInfos.Clear();
            for (int i=0; i<hitCount; i++)
            {
                cacheHitInfos.Add(hitInfos[i]);
            }
            // Ascending distance, so index 0 is the hit closest to the origin; equal distances
            // compare as 0.
            cacheHitInfos.Sort((RaycastHit left, RaycastHit right) =>
            {
                if (left.distance < right.distance)
                {
                    return -1;
                }
                else if (left.distance > right.distance)
                {
                    return 1;
                }
                return 0;
            });



            // 过滤
            hitPoint = new RaycastHit();
            // The first hit in distance order that the callback accepts wins. If every hit is
            // rejected, hitPoint keeps a null collider and the beam runs full length.
            for (int i=0; i<cacheHitInfos.Count; i++)
            {
                if (_checkRayResult == null || _checkRayResult(mTrans, cacheHitInfos[i]))
                {
                    hitPoint = cacheHitInfos[i];
                    break;
                }
            }

            // Length is the hit point's distance from the origin in local space plus rayOffset.z.
            // For example, a hit 8 units ahead with rayOffset.z 0.5 gives 8.5.
            beamLength = hitPoint.collider != null ? (mTrans.InverseTransformPoint(hitPoint.point).magnitude + rayOffset.z) : MaxBeamLength;
            for (int i = 0; i < f3dLightInfos.Length; i++)
            {
                f3dLightInfos[i].beamLength = beamLength;
                // Tiling grows with length. For example, beamLength 8.5 and beamScale 2 give 8.5 *
                // 0.2 = 1.7.
                float texScale = beamLength * (f3dLightInfos[i].beamScale / 10.0f);
                // Lights with Oscillate set keep their end point unchanged here.
                if (!f3dLightInfos[i].Oscillate)
                {
                    f3dLightInfos[i].lineRenderer.SetPosition(1, new Vector3(0, 0, beamLength));
                }

                if (f3dLightInfos[i].rayImpact)
                {
                    // Only z changes, so the impact sits at the beam's end while keeping its own x
                    // and y offset.
                    rayImpactPos = f3dLightInfos[i].rayImpact.localPosition;
                    rayImpactPos.z = beamLength;
                    f3dLightInfos[i].rayImpact.localPosition = rayImpactPos;
                }
                if (f3dLightInfos[i].rayMuzzle)
                {
                    rayMuzzlePos = f3dLightInfos[i].rayMuzzle.localPosition;
                    // The muzzle is pinned to z 0, the beam's start, keeping its x and y.
                    rayMuzzlePos.z = 0f;
                    f3dLightInfos[i].rayMuzzle.localPosition = rayMuzzlePos;
                }
                // Renderer.material gives this renderer its own material instance, so the tiling
                // applies per light.
                f3dLightInfos[i].lineRenderer.material.SetTextureScale("_MainTex", new Vector2(texScale, 1));
            }
        }
        else
        {
            // hitPoint is reset here, so the message below is not sent without a hit.
            hitPoint = new RaycastHit();
            // Nothing was reported at all, so every light is set to the full MaxBeamLength.
            beamLength = MaxBeamLength;
            for (int i = 0; i < f3dLightInfos.Length; i++)
            {
                f3dLightInfos[i].beamLength = beamLength;
                float texScale = MaxBeamLength * (f3dLightInfos[i].beamScale / 10.0f);
                if (!f3dLightInfos[i].Oscillate)
                {
                    f3dLightInfos[i].lineRenderer.SetPosition(1, new Vector3(0, 0, beamLength));
                }

                if (f3dLightInfos[i].rayImpact)
                {
                    rayImpactPos = f3dLightInfos[i].rayImpact.localPosition;
                    rayImpactPos.z = beamLength;
                    f3dLightInfos[i].rayImpact.localPosition = rayImpactPos;
                }
                if (f3dLightInfos[i].rayMuzzle)
                {
                    rayMuzzlePos = f3dLightInfos[i].rayMuzzle.localPosition;
                    rayMuzzlePos.z = 0f;
                    f3dLightInfos[i].rayMuzzle.localPosition = rayMuzzlePos;
                }
                f3dLightInfos[i].lineRenderer.material.SetTextureScale("_MainTex", new Vector2(texScale, 1));
            }
        }

        // Only sent when a hit was accepted by the distance sort and the filter above.
        if (hitPoint.collider != null)
        {
            SendMessageUpwards("xHitTarget", hitPoint, SendMessageOptions.DontRequireReceiver);
        }
    }
}
