// Stand-in for the Google Play in-app billing plug-in (GoogleIAB, GoogleSkuInfo, GooglePurchase)
// and for the listener of its events that the store polls (googleIABEventListener). There is no
// store here: billing is not supported, so nothing is ever bought, unless a test's own call
// (GoogleIAB.SetStoreForTests) sets the products and the purchase the store gives. Each answer
// reaches the listener as the plug-in's events do, after the call: it is delivered when the code
// next reads the listener. The purchase is still checked by the project's code and its server.
using System.Collections.Generic;
using System.Linq;

public class GoogleSkuInfo
{
	public string productId;
	public string title;
	public string price;
}

public class GooglePurchase
{
	public string productId;
	public string orderId;
	public string signature;
	public string originalJson;
}

public static class GoogleIAB
{
	static List<GoogleSkuInfo> products;	// null: billing not supported
	static List<GooglePurchase> owned = new List<GooglePurchase>();	// bought, not consumed yet
	static GooglePurchase nextPurchase;
	static readonly List<System.Action> answers = new List<System.Action>();

	/// <summary>For tests: the products the store sells (null: billing not supported), the purchase
	/// the next purchaseProduct gives (null: it fails), and the purchases still unconsumed.</summary>
	public static void SetStoreForTests(List<GoogleSkuInfo> products, GooglePurchase nextPurchase, params GooglePurchase[] owned)
	{
		GoogleIAB.products = products;
		GoogleIAB.nextPurchase = nextPurchase;
		GoogleIAB.owned = owned.ToList();
		answers.Clear();
	}

	internal static void DeliverAnswers()
	{
		var now = answers.ToList();
		answers.Clear();
		foreach (var answer in now) answer();
	}

	public static void init(string publicKey) { answers.Add(() => googleIABEventListener.billingSupport = products != null ? 1 : 2); }
	public static void unbindService() { }
	public static void enableLogging(bool shouldEnable) { }

	public static void queryInventory(string[] skus)
	{
		if (products == null) { answers.Add(() => googleIABEventListener.error = "Billing not supported."); return; }
		var found = products.Where(p => skus.Contains(p.productId)).ToList();
		var pending = owned.ToList();
		answers.Add(() => { googleIABEventListener.purchases = pending; googleIABEventListener.purchase = pending.FirstOrDefault(); googleIABEventListener.skus = found; });
	}

	public static void purchaseProduct(string sku, string developerPayload)
	{
		GooglePurchase bought = products != null && products.Any(p => p.productId == sku) ? nextPurchase : null;
		nextPurchase = null;
		if (bought == null) { answers.Add(() => googleIABEventListener.error = "Purchase failed."); return; }
		owned.Add(bought);
		answers.Add(() => googleIABEventListener.purchase = bought);
	}

	public static void consumeProduct(string sku)
	{
		GooglePurchase consumed = owned.FirstOrDefault(p => p.productId == sku);
		if (consumed == null) { answers.Add(() => googleIABEventListener.error = "Item not owned."); return; }
		owned.Remove(consumed);
		answers.Add(() => googleIABEventListener.purchase = consumed);
	}
}

/// <summary>What the billing events last gave: billing support (1 supported, 2 not), the product
/// list, the purchases found, the last purchase, or an error message.</summary>
public static class googleIABEventListener
{
	internal static int billingSupport;
	internal static List<GoogleSkuInfo> skus;
	internal static List<GooglePurchase> purchases;
	internal static GooglePurchase purchase;
	internal static string error;

	public static int billingSupportJS { get { GoogleIAB.DeliverAnswers(); return billingSupport; } set { billingSupport = value; } }
	public static List<GoogleSkuInfo> skusJS { get { GoogleIAB.DeliverAnswers(); return skus; } set { skus = value; } }
	public static List<GooglePurchase> purchasesJS { get { GoogleIAB.DeliverAnswers(); return purchases; } set { purchases = value; } }
	public static GooglePurchase purchaseJS { get { GoogleIAB.DeliverAnswers(); return purchase; } set { purchase = value; } }
	public static string errorJS { get { GoogleIAB.DeliverAnswers(); return error; } set { error = value; } }
}
