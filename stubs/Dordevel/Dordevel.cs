// Stands in for the Dordevel ad SDK's entry point (ad service): interstitials are logged, rewarded videos are blank.
using System;
using UnityEngine;

namespace Dordevel
{
    public class Dordevel
    {
        // A test sets this false to have no rewarded video to show.
        public static bool VideoAvailable = true;

        private static Dordevel instance;
        private bool interstitials;

        public static Dordevel getInstance()
        {
            return instance ?? (instance = new Dordevel());
        }

        public void Init(bool interstitials, bool banner)
        {
            this.interstitials = interstitials;
            Debug.Log("Dordevel: ads " + (interstitials ? "on" : "off") + ", banner " + (banner ? "on" : "off"));
        }

        /// <summary>
        /// An interstitial shows only once Init has turned interstitials on.
        /// </summary>
        public void Show()
        {
            if (interstitials)
            {
                Debug.Log("Dordevel: interstitial shown");
            }
        }

        /// <summary>
        /// Plays a blank rewarded video to its end (never skipped) and rewards, or says none is available.
        /// </summary>
        public void ShowVideo(AdType type, Action onCompleted, Action onSkipped, Action onNotAvailable)
        {
            if (!VideoAvailable)
            {
                Debug.Log("Dordevel: no " + type + " video available");
                if (onNotAvailable != null)
                {
                    onNotAvailable();
                }
                return;
            }
            Debug.Log("Dordevel: " + type + " video played");
            if (onCompleted != null)
            {
                onCompleted();
            }
        }
    }
}
