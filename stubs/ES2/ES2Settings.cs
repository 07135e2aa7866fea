// Stands in for Easy Save 2's ES2Settings. Only PlayerPrefs storage exists here; encryption is
// accepted and ignored.
public class ES2Settings {
	public enum SaveLocation { PlayerPrefs = 0 }
	public enum OptimizeMode { None = 0 }

	public SaveLocation saveLocation;
	public OptimizeMode optimizeMode;
	public bool encrypt;
	public string encryptionPassword;
}
