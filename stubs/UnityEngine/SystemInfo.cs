// Stand-in for Unity's engine types UnityEngine.SystemInfo, DeviceType and NPOTSupport: fixed values of a plain phone.
namespace UnityEngine
{
	public enum DeviceType
	{
	}

	public enum NPOTSupport
	{
	}

	public static class SystemInfo
	{
		public static string deviceModel { get { return "Stand-in phone"; } }
		public static string operatingSystem { get { return "Android OS 4.4"; } }
		public static int systemMemorySize { get { return 2048; } }
		public static DeviceType deviceType { get { return default(DeviceType); } }
		public static NPOTSupport npotSupport { get { return default(NPOTSupport); } }
		public static string processorType { get { return "ARMv7"; } }
		public static int processorCount { get { return 4; } }
		public static int graphicsMemorySize { get { return 256; } }
		public static string graphicsDeviceName { get { return "Stand-in GPU"; } }
		public static string graphicsDeviceVendor { get { return "Stand-in"; } }
		public static int graphicsDeviceID { get { return 0; } }
		public static int graphicsDeviceVendorID { get { return 0; } }
		public static string graphicsDeviceVersion { get { return "OpenGL ES 2.0"; } }
		public static int graphicsShaderLevel { get { return 30; } }
		public static int graphicsPixelFillrate { get { return -1; } }
		public static bool supportsShadows { get { return false; } }
		public static bool supportsRenderTextures { get { return true; } }
		public static bool supportsImageEffects { get { return true; } }
		public static bool supports3DTextures { get { return false; } }
		public static bool supportsComputeShaders { get { return false; } }
		public static bool supportsInstancing { get { return false; } }
		public static int supportedRenderTargetCount { get { return 1; } }
		public static int maxTextureSize { get { return 4096; } }
		public static bool supportsAccelerometer { get { return true; } }
		public static bool supportsGyroscope { get { return false; } }
		public static bool supportsLocationService { get { return false; } }
		public static bool supportsVibration { get { return true; } }
	}
}
