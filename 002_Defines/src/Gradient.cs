/*
 * Blends each vertex color of a UI graphic from bottomColor at its lowest vertex to topColor at
 * its highest. ModifyMesh scans the vertex stream for the height range, then rewrites every vertex
 * color by its relative height. The setters only store colors; they don't mark the graphic dirty.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

[AddComponentMenu("UI/Effects/GradientC", 11)]
public class Gradient : BaseMeshEffect
{
    [SerializeField]
    private Color32 topColor = Color.white;

    [SerializeField]
    private Color32 bottomColor = Color.black;

    public Gradient()
    { }

    public void SetColorTop(Color32 color)
    {
        topColor = color;
    }

    public void SetColorBottom(Color32 color)
    {
        bottomColor = color;
    }   

    public override void ModifyMesh(VertexHelper vh)
    {
        if (!IsActive() || vh.currentVertCount == 0)
        {
            return;
        }

        List<UIVertex> vertexList = new List<UIVertex>();
        vh.GetUIVertexStream(vertexList);

        float bottomY = vertexList[0].position.y;
        float topY = vertexList[0].position.y;

        // A single pass tracks both ends; else-if is enough because both ends start at the first
        // vertex's y.
        for (int i = 1; i < vertexList.Count; i++)
        {
            float y = vertexList[i].position.y;
            if (y > topY)
            {
                topY = y;
            }
            else if (y < bottomY)
            {
                bottomY = y;
            }
        }

        float uiElementHeight = topY - bottomY;

        UIVertex vertex = new UIVertex();
        for (int i = 0; i < vh.currentVertCount; i++)
        {
            vh.PopulateUIVertex(ref vertex, i);
            // The blend factor is the share of the height below the vertex: bottomY 0, topY 100, y
            // 25 gives 0.25, a quarter of the way toward topColor.
            vertex.color = Color32.Lerp(bottomColor, topColor, (vertex.position.y - bottomY) / uiElementHeight);
            vh.SetUIVertex(vertex, i);
        }
    }
}
