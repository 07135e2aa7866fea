// Stand-in for Unity's engine type UnityEngine.SpriteRenderer: a plain holder, nothing is drawn.
namespace UnityEngine
{
	public class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }
		public Color color { get; set; } = Color.white;
	}
}
