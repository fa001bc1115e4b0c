// Stand-in for the ad network's library (GoogleMobileAds.Api): no ads are shown; LoadAd prints the banner request.
using System;

namespace GoogleMobileAds.Api
{
  public class AdSize
  {
    public static readonly AdSize Banner = new AdSize ("Banner");
    readonly string name;

    AdSize (string name)
    {
      this.name = name;
    }

    public override string ToString ()
    {
      return name;
    }
  }

  public class AdRequest
  {
    public class Builder
    {
      public AdRequest Build ()
      {
        return new AdRequest ();
      }
    }
  }

  /// <summary>
  /// position is the game's AdPosition.
  /// </summary>
  public class BannerView
  {
    readonly string line;

    public BannerView (string adUnitId, AdSize adSize, Enum position)
    {
      line = string.Format ("banner {0} {1} {2}", adUnitId, adSize, position);
    }

    public void LoadAd (AdRequest request)
    {
      Console.WriteLine (line);
    }
  }

  public class AdFailedToLoadEventArgs : EventArgs
  {
  }

  public class CustomNativeEventArgs : EventArgs
  {
  }
}
