// Stand-in for Unity's engine type UnityEngine.LineRenderer: keeps its points, widths and colours, draws nothing.
using System;

namespace UnityEngine
{
	/// <summary>
	/// Keeps points, widths and colours but, unlike Unity's, never draws the line.
	/// </summary>
	public class LineRenderer : Renderer
	{
		internal Vector3[] positions = new Vector3[2];
		internal float startWidth = 1f, endWidth = 1f;
		internal Color startColor = Color.white, endColor = Color.white;

		public void SetPosition(int index, Vector3 position)
		{
			if (index < 0 || index >= positions.Length)
			{
				Debug.LogError("LineRenderer.SetPosition index out of bounds!");
				return;
			}
			positions[index] = position;
		}

		public void SetVertexCount(int count)
		{
			Array.Resize(ref positions, Math.Max(count, 0));
		}

		public void SetWidth(float start, float end)
		{
			startWidth = start;
			endWidth = end;
		}

		public void SetColors(Color start, Color end)
		{
			startColor = start;
			endColor = end;
		}
	}
}
