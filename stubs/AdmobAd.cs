// Stand-in for the ads plug-in: there is no ad network here, so it prints what it is asked
// and shows no ad.
using System;

public class AdmobAd
{
    static AdmobAd instance = new AdmobAd();

    public static AdmobAd Instance() => instance;

    public void Init(string code) => Console.WriteLine("AdmobAd.Init " + code);

    public void LoadInterstitialAd() => Console.WriteLine("AdmobAd.LoadInterstitialAd");
}
