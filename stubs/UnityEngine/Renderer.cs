// Stand-in for Unity's engine type UnityEngine.Renderer: a plain holder, nothing is drawn.
namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
		public string sortingLayerName { get; set; } = "Default";
		public int sortingOrder { get; set; }
		public int sortingLayerID { get; set; }
	}
}
