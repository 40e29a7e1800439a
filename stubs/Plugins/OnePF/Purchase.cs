// Stand-in for the OnePF OpenIAB store billing plugin: a purchase as the store reports it.
namespace OnePF
{
    /// <summary>
    /// PurchaseState 0 is a completed purchase.
    /// </summary>
    public class Purchase
    {
        public string Sku { get; set; }
        public string OrderId { get; set; }
        public int PurchaseState { get; set; }
        public string OriginalJson { get; set; }
        public string Signature { get; set; }
    }
}
