// Stand-in for the ad SDK (ConsoliGSSUtills, ConsoliAds) and the Unity IAP and ads namespaces: it shows no ad and logs what it was asked.
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.Purchasing { }
namespace UnityEngine.Advertisements { }

public static class ConsoliGSSUtills
{
    /// <summary>Every call asked of the SDK, in order.</summary>
    public static readonly List<string> Requests = new List<string>();

    public static void logScreen(string screen) { Ask("logScreen " + screen); }
    public static void hideBanner() { Ask("hideBanner"); }
    public static void showAd(int placeholder) { Ask("showAd " + placeholder); }

    static void Ask(string request)
    {
        Requests.Add(request);
        Debug.Log("Ads: " + request);
    }
}

public class ConsoliAds
{
    public static ConsoliAds Instance = new ConsoliAds();

    /// <summary>The rate-us address, a setting the host makes.</summary>
    public string rateUsAddress = "";

    public string RateUsURL()
    {
        return rateUsAddress;
    }
}
