// Stand-in for the OnePF OpenIAB store billing plugin: a product's store listing.
namespace OnePF
{
    public class SkuDetails
    {
        public string Sku { get; set; }
        public string Price { get; set; }
        public string PriceValue { get; set; }
        public string CurrencyCode { get; set; }
        public string Description { get; set; }
    }
}
