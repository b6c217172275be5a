// Stands in for the Dordevel billing SDK (the store's payment service): every real-money product is left unpaid.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Dordevel.Purchasing
{
    public class Purchaser
    {
        // Only a test sets this: the next BuyProductID is paid.
        public static bool PayNextPurchase;

        private static Purchaser instance;

        // The store's prices of the real-money products, in the store's own price text.
        static readonly Dictionary<string, string> prices = new Dictionary<string, string>
        {
            { "gold_10", "$0.99" }, { "gold_50", "$3.99" },
            { "coins_500", "$0.99" }, { "coins_2k", "$2.99" }, { "coins_10k", "$9.99" },
            { "lure_1", "$0.99" }, { "lure_10", "$4.99" }, { "lure_50", "$14.99" },
            { "tikets_5", "$0.99" }, { "tikets_30", "$4.99" }, { "tikets_100", "$12.99" },
            { "pack_1", "$1.99" }, { "pack_2", "$4.99" }, { "pack_3", "$14.99" }, { "pack_4", "$49.99" },
            { "ad", "$2.99" }
        };

        // The one listener the game sets gets the product id of each answer.
        public Action<string> OnPurchaseSucceeded;
        public Action<string> OnPurchaseFailed;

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
        /// The store's price text of the product; a product the store does not sell has none.
        /// </summary>
        public string GetProductLocalizedPriceByID(string productId)
        {
            string price;
            return prices.TryGetValue(productId, out price) ? price : string.Empty;
        }
    }
}
