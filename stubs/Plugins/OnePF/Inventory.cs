// Stand-in for the OnePF OpenIAB store billing plugin: the products and the owned purchases an inventory query returns, one purchase per SKU.
using System.Collections.Generic;

namespace OnePF
{
    public class Inventory
    {
        private readonly Dictionary<string, SkuDetails> skus = new Dictionary<string, SkuDetails>();
        private readonly Dictionary<string, Purchase> purchases = new Dictionary<string, Purchase>();

        public List<SkuDetails> GetAllAvailableSkus()
        {
            return new List<SkuDetails>(skus.Values);
        }

        public List<Purchase> GetAllPurchases()
        {
            return new List<Purchase>(purchases.Values);
        }

        public Purchase GetPurchase(string sku)
        {
            Purchase purchase;
            purchases.TryGetValue(sku, out purchase);
            return purchase;
        }

        public bool HasPurchase(string sku)
        {
            return purchases.ContainsKey(sku);
        }

        public void AddPurchase(Purchase purchase)
        {
            purchases[purchase.Sku] = purchase;
        }

        public void ErasePurchase(string sku)
        {
            purchases.Remove(sku);
        }
    }
}
