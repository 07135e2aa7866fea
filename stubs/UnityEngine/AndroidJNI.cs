// Stand-in for Unity's engine type UnityEngine.AndroidJNI: there is no Java side, so attaching succeeds (0).
namespace UnityEngine
{
	public static class AndroidJNI
	{
		public static int AttachCurrentThread()
		{
			return 0;
		}
	}
}
