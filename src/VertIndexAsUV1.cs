/*
 * Replaces each vertex's uv1 with two numbers computed from its index, leaving the rest of the
 * vertex unchanged.
 */
using UnityEngine;
using UnityEngine.UI;
 
 
[AddComponentMenu("UI/Effects/VertIndex As UV1",16)]
public class VertIndexAsUV1 : BaseMeshEffect {
    public VertIndexAsUV1() {}
 
    public override void ModifyMesh(VertexHelper vh) {
 
        if (!IsActive()) {
            return;
        }
 
        var vt = new UIVertex();
        for(int i = 0; i < vh.currentVertCount; i++)
        {
            vh.PopulateUIVertex(ref vt, i);
            // Indices 0 to 3 give (0,0), (0,1), (1,1), (1,0). For later vertices x keeps counting
            // up, so index 4 gives x 2.
            vt.uv1.x = i >> 1;
            vt.uv1.y = (i >> 1) ^ (i & 1);
            vh.SetUIVertex(vt, i);
        }
    }
}
