/// <summary>
/// Implemented by the screen that buys a product; InAppPurchases answers with the product id.
/// </summary>
public interface InAppPurchasesCallBacks
{
    void PurchaseSuccessful(string sku);
    void PurchaseFailed(string sku);
}
