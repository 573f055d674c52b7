// Stand-in for the app store's billing: answers on a later frame, as a store does;
// Initialize succeeds and every purchase comes back unpaid.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	public interface IStoreListener
	{
		void OnInitialized (IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed (InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase (PurchaseEventArgs e);
		void OnPurchaseFailed (Product i, PurchaseFailureReason p);
	}

	public interface IStoreController
	{
		ProductCollection products { get; }
		void InitiatePurchase (Product product);
	}

	public interface IExtensionProvider { }

	public enum ProductType { Consumable, NonConsumable }
	public enum PurchaseProcessingResult { Complete }
	public enum PurchaseFailureReason { PaymentDeclined }
	public enum InitializationFailureReason { }

	public class ProductDefinition { public string id; public ProductType type; }
	public class Product { public ProductDefinition definition; }

	public class ProductCollection : List<Product>
	{
		public Product WithID (string id) { return Find (p => p.definition.id == id); }
	}

	public class PurchaseEventArgs
	{
		public Product purchasedProduct;
		public PurchaseEventArgs (Product product) { purchasedProduct = product; }
	}

	public class StandardPurchasingModule
	{
		public static StandardPurchasingModule Instance () { return new StandardPurchasingModule (); }
	}

	public class ConfigurationBuilder
	{
		internal Store store = new Store ();
		/// <summary>
		/// The module argument is ignored; each builder starts with an empty store of its own.
		/// </summary>
		public static ConfigurationBuilder Instance (StandardPurchasingModule module) { return new ConfigurationBuilder (); }
		public void AddProduct (string id, ProductType type)
		{
			store.products.Add (new Product { definition = new ProductDefinition { id = id, type = type } });
		}
	}

	class Store : IStoreController, IExtensionProvider
	{
		internal IStoreListener listener;
		public ProductCollection products { get; } = new ProductCollection ();

		public void InitiatePurchase (Product product)
		{
			Engine.Later (() => {
				if (UnityPurchasing.pays) {
					Engine.Print ("store", "paid " + product.definition.id);
					// The returned result is ignored, whereas Unity keeps a purchase pending until
					// Complete is returned.
					listener.ProcessPurchase (new PurchaseEventArgs (product));
				} else {
					Engine.Print ("store", "unpaid " + product.definition.id + ": " + PurchaseFailureReason.PaymentDeclined);
					listener.OnPurchaseFailed (product, PurchaseFailureReason.PaymentDeclined);
				}
			});
		}
	}

	public static class UnityPurchasing
	{
		// Only a test sets these: pays makes every purchase paid; answers = false leaves Initialize unanswered.
		public static bool pays, answers = true;

		public static void Initialize (IStoreListener listener, ConfigurationBuilder builder)
		{
			builder.store.listener = listener;
			if (answers)
				Engine.Later (() => { Engine.Print ("store", "initialized"); listener.OnInitialized (builder.store, builder.store); });
		}
	}
}
