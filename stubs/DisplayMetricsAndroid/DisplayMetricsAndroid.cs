// Stands in for the DisplayMetricsAndroid plugin: a fixed density of 2 (an xhdpi phone).
public static class DisplayMetricsAndroid {
	public static float Density { get { return 2f; } }
}
