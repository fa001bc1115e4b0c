/*
 * On Start, builds a standard-size bottom banner for the configured ad unit id and loads it with a
 * default request.
 */
using UnityEngine;

using GoogleMobileAds.Api;

public class AdmobManager : MonoBehaviour {
    public string adUnitId;
	// Use this for initialization
	public void Start () {
        this.RequestBanner();
	}

    public void RequestBanner()
    {
        BannerView bannerView = new BannerView(this.adUnitId, AdSize.Banner, AdPosition.Bottom);
        AdRequest request = new AdRequest.Builder().Build();
        bannerView.LoadAd(request);
    }
}
