// Stand-in for Prime31's Google Play billing plugin. It answers unpaid: a purchase fails and an
// inventory query finds nothing bought, unless a test has put the product in GoogleIAB.bought. It
// answers after the call returns, on the frame of the manager object that init makes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Prime31
{
    public class GooglePurchase
    {
        public string productId;
        public override string ToString() => productId;
    }

    public class GoogleSkuInfo { }

    public static class Utils
    {
        public static void logObject(object obj) => Debug.Log(obj is IEnumerable list ? string.Join(", ", list.Cast<object>()) : obj);
    }

    public static class GoogleIAB
    {
        /// <summary> Only a test marks a product bought. </summary>
        public static readonly HashSet<string> bought = new HashSet<string>();

        /// <summary> Every product asked about, in order, for a test to read. </summary>
        public static readonly List<string> asked = new List<string>();

        public static void init(string publicKey)
        {
            if (!GoogleIABManager.live) GoogleIABManager.live = new GameObject("GoogleIABManager").AddComponent<GoogleIABManager>();
        }

        public static void queryInventory(string[] skus)
        {
            asked.AddRange(skus);
            GoogleIABManager.live.answers.Enqueue(() => GoogleIABManager.QueryAnswer(skus));
        }

        public static void purchaseProduct(string sku, string developerPayload)
        {
            asked.Add(sku);
            GoogleIABManager.live.answers.Enqueue(() => GoogleIABManager.PurchaseAnswer(sku));
        }
    }

    public class GoogleIABManager : MonoBehaviour
    {
        public static event Action<GooglePurchase> purchaseSucceededEvent;
        public static event Action<string, int> purchaseFailedEvent;
        public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
        public static event Action<string> queryInventoryFailedEvent;
        internal static GoogleIABManager live;
        internal readonly Queue<Action> answers = new Queue<Action>();

        internal static void QueryAnswer(string[] skus) =>
            queryInventorySucceededEvent?.Invoke(skus.Where(GoogleIAB.bought.Contains).Select(s => new GooglePurchase { productId = s }).ToList(), new List<GoogleSkuInfo>());

        internal static void PurchaseAnswer(string sku)
        {
            if (GoogleIAB.bought.Contains(sku)) purchaseSucceededEvent?.Invoke(new GooglePurchase { productId = sku });
            else purchaseFailedEvent?.Invoke("unpaid", 1);
        }

        void Update()
        {
            while (answers.Count > 0) answers.Dequeue()();
        }
    }
}
