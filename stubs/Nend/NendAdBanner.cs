// Stands in for the nend ad SDK's banner ad component (see NendAd).
public class NendAdBanner : NendAd {
	public NendAd.BannerSize size;
}
