// Stand-in for UnityEngine's LineRenderer (Unity cannot be had here): keeps the line's points.
using System.Collections.Generic;

namespace UnityEngine
{
    public class LineRenderer : Renderer
    {
        public List<Vector3> positions = new List<Vector3> { Vector3.zero, Vector3.zero };
        public bool useWorldSpace = true;
        public float startWidth = 1, endWidth = 1;
        public Color startColor = new Color(1, 1, 1, 1), endColor = new Color(1, 1, 1, 1);

        public void SetVertexCount(int count)
        {
            while (positions.Count < count) positions.Add(Vector3.zero);
            if (positions.Count > count) positions.RemoveRange(count, positions.Count - count);
        }
        public int positionCount { get { return positions.Count; } set { SetVertexCount(value); } }
        public void SetPosition(int index, Vector3 position) { positions[index] = position; }
        public Vector3 GetPosition(int index) { return positions[index]; }
        public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
        public void SetColors(Color start, Color end) { startColor = start; endColor = end; }
    }
}
