/*
 * Mesh effect that tints a UI graphic with a vertical gradient, from start at the lowest vertex to
 * end at the highest. It reads the vertex stream, finds the lowest and highest y, and colours each
 * vertex by where its y falls between them. It then rebuilds the mesh from the recoloured triangle
 * stream.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

///<Summary>
/// 此组件需要放置在需要修改Gradient属性的Graphic Component物体上
/// 并会影响此物体本身及它所有子物体的显示
///</Summary>
 
[AddComponentMenu("UI/Effects/Gradient")]
public class UIGradient : BaseMeshEffect
{
    [SerializeField]
    public Color32 start = Color.white;
    [SerializeField]
    public Color32 end = Color.black;
 
    public override void ModifyMesh(VertexHelper vh)
    {
        if (!IsActive())
        {
            return;
        }
 
        if (vh.currentVertCount == 0)
        {
            return;
        }
 
        List<UIVertex> vertexList = new List<UIVertex>();
        vh.GetUIVertexStream(vertexList);
        int nCount = vertexList.Count;
        // Despite its name, this holds the highest y seen so far, which gives the top of the
        // gradient.
        float uiElementHeight = vertexList[0].position.y;
        float bottomY = vertexList[0].position.y;

        for (int i = 1; i < nCount; i++)
        {
            float y = vertexList[i].position.y;
            if (y > uiElementHeight)
            {
                uiElementHeight = y;
            }
            else if (y < bottomY)
            {
                bottomY = y;
            }
        }

        float height = uiElementHeight - bottomY;
        for(int i = 0; i < nCount; i++)
        {
            UIVertex uiVertex = vertexList[i];
            // Example: with bottom 0 and top 100, a vertex at y 25 gets the colour a quarter of
            // the way from start to end.
            Color32 color32 = Color32.Lerp(start, end, (uiVertex.position.y - bottomY) / height);
            uiVertex.color = color32;
            vertexList[i] = uiVertex;
        }

        // The old mesh is cleared, and the expanded triangle stream replaces the indexed vertices.
        vh.Clear();
        vh.AddUIVertexTriangleStream(vertexList);
    }
}
