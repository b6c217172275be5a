// Stands in for the Dordevel ad SDK's cross-promotion ("see also" button): loads a blank button.
using System;
using UnityEngine;

namespace Dordevel
{
    public static class DordevelAds
    {
        public class PromoButton
        {
            public Texture2D Texture;
        }

        public static PromoButton seeAlsoButton;

        public static event Action ButtonLoaded;

        public static void LoadButton()
        {
            seeAlsoButton = new PromoButton { Texture = new Texture2D() };
            Debug.Log("DordevelAds: see also button loaded");
            if (ButtonLoaded != null)
            {
                ButtonLoaded();
            }
        }

        /// <summary>
        /// The blank button promotes nothing, so its action only logs the click.
        /// </summary>
        public static void RunButtonAction()
        {
            Debug.Log("DordevelAds: see also button clicked");
        }
    }
}
