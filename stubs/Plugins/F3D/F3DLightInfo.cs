// Stand-in for the FORGE3D effects asset: one line of a lightning beam, whose length F3DLightningEx sets each frame.
using UnityEngine;

[System.Serializable]
public class F3DLightInfo
{
    public LineRenderer lineRenderer;
    public Transform rayImpact;
    public Transform rayMuzzle;
    public float beamScale = 1f;
    public bool Oscillate;
    public bool isReceiverSpawned;

    [HideInInspector]
    public float beamLength;

    /// <summary>
    /// Starts the line with no length.
    /// </summary>
    public void InfoInit()
    {
        beamLength = 0f;
    }

    /// <summary>
    /// An oscillating line draws its own end point, at the current beam length.
    /// </summary>
    public void InfoUpdate()
    {
        if (Oscillate && lineRenderer != null)
        {
            lineRenderer.SetPosition(1, new Vector3(0f, 0f, beamLength));
        }
    }

    public void OnSpawned()
    {
        InfoInit();
    }

    public void OnDespawned()
    {
        beamLength = 0f;
    }
}
