// Stands in for the Dordevel billing SDK (the store's payment service): every real-money product is left unpaid.
using System;
using UnityEngine;

namespace Dordevel.Purchasing
{
    public class Purchaser
    {
        // Only a test sets this: the next BuyProductID is paid.
        public static bool PayNextPurchase;

        private static Purchaser instance;

        // The product id of each answer, for whoever listens.
        public event Action<string> OnPurchaseSucceeded;
        public event Action<string> OnPurchaseFailed;

        public static Purchaser GetInsance()
        {
            return instance ?? (instance = new Purchaser());
        }

        public void BuyProductID(string productId)
        {
            if (PayNextPurchase)
            {
                PayNextPurchase = false;
                Debug.Log("Purchaser: " + productId + " paid");
                if (OnPurchaseSucceeded != null)
                {
                    OnPurchaseSucceeded(productId);
                }
                return;
            }
            Debug.Log("Purchaser: " + productId + " not paid");
            if (OnPurchaseFailed != null)
            {
                OnPurchaseFailed(productId);
            }
        }

        /// <summary>
        /// Nothing was paid to this store, so there is nothing to restore.
        /// </summary>
        public void RestorePurchases()
        {
            Debug.Log("Purchaser: no purchases to restore");
        }

        /// <summary>
        /// The stand-in store has no price list: every price text is empty.
        /// </summary>
        public string GetProductLocalizedPriceByID(string productId)
        {
            return string.Empty;
        }
    }
}
