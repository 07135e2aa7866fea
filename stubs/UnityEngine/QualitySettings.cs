// Stand-in for Unity's engine type UnityEngine.QualitySettings.
namespace UnityEngine
{
	public static class QualitySettings
	{
		public static int vSyncCount { get; set; }
	}
}
