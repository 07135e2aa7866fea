// Stands in for the nend ad SDK's icon ad component (see NendAd).
public class NendAdIcon : NendAd {
	public NendAd.Icon[] icon;
	public NendAd.Orientation orientation;
}
