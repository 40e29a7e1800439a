using UnityEngine;

public class RenderUtil : MonoBehaviour
{
    public Entity curEntity = null;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Forwarded to curEntity when any camera starts or stops seeing this renderer.
    /// </summary>
    void OnBecameVisible()
    {
        if(curEntity != null){ curEntity.chrOnBecameVisible(); }
    }

    void OnBecameInvisible()
    {
        if (curEntity != null) { curEntity.chrOnBecameInvisible(); }
    }
}
