/*
 * Stand-in for Unity Purchasing (the billing plug-in), written from Purchaser's calls. There is no
 * store here: Initialize answers at once with the builder's products, none of them owned (no
 * receipt), and every purchase comes back unpaid through OnPurchaseFailed. The Apple restore
 * answers false. Nothing here can make a purchase paid; test code may build a PurchaseEventArgs
 * and call the listener's ProcessPurchase itself.
 */
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	public enum ProductType { Consumable, NonConsumable, Subscription }

	public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }

	public enum PurchaseFailureReason
	{
		PurchasingUnavailable, ExistingPurchasePending, ProductUnavailable, SignatureInvalid,
		UserCancelled, PaymentDeclined, DuplicateTransaction, Unknown
	}

	public enum PurchaseProcessingResult { Complete, Pending }

	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed(InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
		void OnPurchaseFailed(Product i, PurchaseFailureReason p);
	}

	public interface IStoreController
	{
		ProductCollection products { get; }
		void InitiatePurchase(Product product);
	}

	public interface IStoreExtension { }

	public interface IAppleExtensions : IStoreExtension
	{
		void RestoreTransactions(Action<bool> callback);
	}

	public interface IExtensionProvider
	{
		T GetExtension<T>() where T : IStoreExtension;
	}

	public interface IPurchasingModule { }

	public class StandardPurchasingModule : IPurchasingModule
	{
		static StandardPurchasingModule instance = new StandardPurchasingModule();
		public static StandardPurchasingModule Instance() { return instance; }
	}

	public class ConfigurationBuilder
	{
		internal List<ProductDefinition> definitions = new List<ProductDefinition>();

		public static ConfigurationBuilder Instance(IPurchasingModule module)
		{
			return new ConfigurationBuilder();
		}

		public ConfigurationBuilder AddProduct(string id, ProductType type)
		{
			definitions.Add(new ProductDefinition(id, type));
			return this;
		}
	}

	public class ProductDefinition
	{
		public string id { get; private set; }
		public string storeSpecificId { get; private set; }
		public ProductType type { get; private set; }

		public ProductDefinition(string id, ProductType type) { this.id = id; storeSpecificId = id; this.type = type; }
	}

	public class ProductMetadata
	{
		public string localizedTitle { get; private set; }

		public ProductMetadata(string title) { localizedTitle = title; }
	}

	public class Product
	{
		public ProductDefinition definition { get; private set; }
		public ProductMetadata metadata { get; private set; }
		public string receipt { get; private set; }
		public bool availableToPurchase { get; private set; }

		// Test code may build an owned product (with a receipt) to hand to the listener.
		public Product(ProductDefinition definition, ProductMetadata metadata, string receipt = null)
		{
			this.definition = definition; this.metadata = metadata; this.receipt = receipt;
			availableToPurchase = true;
		}
	}

	public class ProductCollection
	{
		public Product[] all { get; private set; }

		public ProductCollection(Product[] all) { this.all = all; }

		public Product WithID(string id)
		{
			foreach (Product p in all) if (p.definition.id == id) return p;
			return null;
		}
	}

	public class PurchaseEventArgs
	{
		public Product purchasedProduct { get; private set; }

		public PurchaseEventArgs(Product purchasedProduct) { this.purchasedProduct = purchasedProduct; }
	}

	public static class UnityPurchasing
	{
		// No store to ask: the products come back at once, unowned, titled by their ids.
		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			List<Product> list = new List<Product>();
			foreach (ProductDefinition d in builder.definitions) list.Add(new Product(d, new ProductMetadata(d.id)));
			Store store = new Store(listener, new ProductCollection(list.ToArray()));
			listener.OnInitialized(store, store);
		}

		// The store's controller and its extensions: nothing is ever paid.
		class Store : IStoreController, IExtensionProvider, IAppleExtensions
		{
			IStoreListener listener;
			public ProductCollection products { get; private set; }

			public Store(IStoreListener listener, ProductCollection products) { this.listener = listener; this.products = products; }

			public void InitiatePurchase(Product product)
			{
				listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
			}

			public T GetExtension<T>() where T : IStoreExtension { return (T)(object)this; }

			public void RestoreTransactions(Action<bool> callback) { callback(false); }
		}
	}
}
