using System;
using UnityEngine;
using UnityEngine.Purchasing;

#pragma warning disable 168
#pragma warning disable 219

public class Purchaser : MonoBehaviour, IStoreListener {
	public static string removeAdsProductID = "pms.removeads";
	
	/// <summary>
	/// Static, so the store connection outlives scene loads and later Purchaser instances skip
	/// setup.
	/// </summary>
	private static IStoreController iStoreController;
	private static IExtensionProvider iExtensionProvider;
	
	void Start(){
		// Both references stay null until OnInitialized, so any Purchaser started before then
		// calls InitializePurchasing again.
		if (iStoreController == null) {
			InitializePurchasing();
		}
		
	}
	
	public void OnInitialized(IStoreController controller, IExtensionProvider extensions) {
		iStoreController = controller;
		iExtensionProvider = extensions;
	}
	
	/// <summary>
	/// On failure the references stay null, so BuyNonConsumable does nothing.
	/// </summary>
	public void OnInitializeFailed(InitializationFailureReason error) {
	}
	
	
	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args) {
		
		// Ordinal comparison: the ID must match exactly, case included.
		if (String.Equals(args.purchasedProduct.definition.id, removeAdsProductID, StringComparison.Ordinal)){  
		
			// Ad removal is recorded by setting EnableAds to "No"; the banner is destroyed only on
			// Android and iOS.
			PlayerPrefs.SetString("EnableAds","No");
			if(Application.platform == RuntimePlatform.Android||Application.platform == RuntimePlatform.IPhonePlayer)
				AdsNetwork.DestroyAdmobBanner();
		} 
		// Complete tells Unity IAP the purchase is handled, so it is not delivered again; other
		// products are also completed with no effect.
		return PurchaseProcessingResult.Complete;
	}
	
	public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason) {
	}
	
	public void InitializePurchasing() {
		if (IsInitialized()) {
			return;
		}
		
		var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
		
		// Add a product to sell / restore by way of its identifier, associating the general identifier
		// with its store-specific identifiers.
		builder.AddProduct(removeAdsProductID, ProductType.NonConsumable);

		
		// Kick off the remainder of the set-up with an asynchrounous call, passing the configuration 
		// and this class' instance. Expect a response either in OnInitialized or OnInitializeFailed.
		UnityPurchasing.Initialize(this, builder);
	}
	
	
	private bool IsInitialized()
	{
		// Only say we are initialized if both the Purchasing references are set.
		return iStoreController != null && iExtensionProvider != null;
	}
	
	
	
	public void BuyConsumable()
	{
	}
	
	
	public void BuyNonConsumable()
	{
		// Buy the non-consumable product using its general identifier.
		BuyProductID(removeAdsProductID);
	}
	
	
	/// <summary>
	/// Does nothing when the store is not initialized or the product cannot be bought.
	/// </summary>
	private void BuyProductID(string productId)
	{
			// If Purchasing has been initialized ...
			if (IsInitialized()) {
				// ... look up the Product reference with the general product identifier and the Purchasing system's products collection.
				Product product = iStoreController.products.WithID(productId);
				
				// If the look up found a product for this device's store and that product is ready to be sold ... 
				if (product != null && product.availableToPurchase) {
					// The result arrives later, in ProcessPurchase or OnPurchaseFailed.
					iStoreController.InitiatePurchase(product);
				} 
            }

    
    }
    
}
