// Stand-in for the Heyzap ad SDK: no ad network is reachable here, so each call prints one line of
// what the network would do. A rewarded video is ready after Fetch until Show uses it up.
using System;

namespace Heyzap
{
    public static class HeyzapAds
    {
        public const int FLAG_NO_OPTIONS = 0;

        public static bool GdprConsent { get; private set; }

        public static void Start(string publisherId, int options)
        {
            Console.WriteLine("Heyzap: started for " + publisherId);
        }

        public static void SetGdprConsent(bool consent)
        {
            GdprConsent = consent;
            Console.WriteLine("Heyzap: GDPR consent " + consent);
        }
    }

    public static class HZInterstitialAd
    {
        public static void Show()
        {
            Console.WriteLine("Heyzap: interstitial ad shown");
        }
    }

    public struct HZBannerShowOptions
    {
        public const string POSITION_TOP = "top";
        public string Position;
    }

    public static class HZBannerAd
    {
        public static void ShowWithOptions(HZBannerShowOptions options)
        {
            Console.WriteLine("Heyzap: banner shown at the " + options.Position);
        }

        public static void Hide()
        {
            Console.WriteLine("Heyzap: banner hidden");
        }
    }

    public static class HZIncentivizedAd
    {
        public delegate void AdDisplayListener(string adState, string adTag);

        static bool available;
        static AdDisplayListener listener;

        public static void Fetch()
        {
            available = true;
            Console.WriteLine("Heyzap: rewarded video fetched");
        }

        public static bool IsAvailable() => available;

        public static void Show()
        {
            Console.WriteLine(available ? "Heyzap: rewarded video shown" : "Heyzap: no rewarded video ready");
            available = false;
        }

        public static void SetDisplayListener(AdDisplayListener displayListener)
        {
            listener = displayListener;
        }

        /// <summary>
        /// Not Heyzap's: the network's answer once a shown video ends (incentivized_result_complete
        /// or incentivized_result_incomplete), handed to the kept listener. Only the host and tests call it.
        /// </summary>
        public static void Report(string adState)
        {
            listener?.Invoke(adState, "default");
        }
    }
}
