/*
 * Feeds up to eight Vector4 values to a shadow material on a UI Image. Callers clear the list with
 * PushBegin, add values with PushView and mark it dirty with PushEnd. The next Update then writes
 * all eight shader vectors once, so several pushes in one frame cost a single material update.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
public class MiniMapShadow : MonoBehaviour {
    public Shader minimapShadowShader;
    public Material minimapShadowMaterial;
    public Image shadowImg;
    /// <summary>
    /// Values collected between PushBegin and PushEnd. Only the first eight reach the shader.
    /// </summary>
    List<Vector4> _viewInfos = new List<Vector4>();
    private bool _isDirty;

    /// <summary>
    /// Creates a material from minimapShadowShader on first use when none is assigned, so a
    /// material set in the inspector takes priority.
    /// </summary>
    private Material getMaterial
    {
        get
        {
            if (minimapShadowMaterial == null)
            {
                minimapShadowMaterial = new Material(minimapShadowShader);
            }
            return minimapShadowMaterial;
        }
    }

    // Use this for initialization
    void Start () {
        shadowImg.material = getMaterial;
    }
	
	// Update is called once per frame
	void Update () {
        if (_isDirty)
        {
            _isDirty = false;
            ViewUpdate();
        }
    }

    public void PushBegin()
    {
        _viewInfos.Clear();
    }

    public void PushView(Vector4 view)
    {
        _viewInfos.Add(view);
    }

    public void PushEnd()
    {
        _isDirty = true;
    }

    /// <summary>
    /// Writes _Point1 to _Point8 in order and sets slots beyond the pushed count to zero. For
    /// example, pushing three values clears points 4 to 8 left over from an earlier push.
    /// </summary>
    void ViewUpdate()
    {
        if (getMaterial != null)
        {
            Vector4 tmpvector4;
            for (int i = 0; i < 8; i++)
            {
                if (i < _viewInfos.Count)
                {
                    tmpvector4 = _viewInfos[i];
                }
                else
                {
                    tmpvector4 = Vector4.zero;
                }
                switch (i)
                {
                    case 0:
                        getMaterial.SetVector("_Point1", tmpvector4);
                        break;
                    case 1:
                        getMaterial.SetVector("_Point2", tmpvector4);
                        break;
                    case 2:
                        getMaterial.SetVector("_Point3", tmpvector4);
                        break;
                    case 3:
                        getMaterial.SetVector("_Point4", tmpvector4);
                        break;
                    case 4:
                        getMaterial.SetVector("_Point5", tmpvector4);
                        break;
                    case 5:
                        getMaterial.SetVector("_Point6", tmpvector4);
                        break;
                    case 6:
                        getMaterial.SetVector("_Point7", tmpvector4);
                        break;
                    case 7:
                        getMaterial.SetVector("_Point8", tmpvector4);
                        break;
                }
            }
        }
    }
}
