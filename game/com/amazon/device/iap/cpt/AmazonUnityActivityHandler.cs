/*
 * Callback contracts for purchase-related responses: an IDelegator reports success or an
 * AmazonException, and four delegates each receive one response object.
 */
namespace com.amazon.device.iap.cpt {
	using System.Collections.Generic;

	public interface IDelegator {
		void ExecuteSuccess();
		/// <summary>
		/// This overload is for successes that return their data as a string-keyed dictionary.
		/// </summary>
		void ExecuteSuccess(Dictionary<string, object> objDict);
		void ExecuteError(AmazonException e);
	}

	public delegate void GetProductDataResponseDelegate(GetProductDataResponse eventName);
	public delegate void GetPurchaseUpdatesResponseDelegate(GetPurchaseUpdatesResponse eventName);
	public delegate void GetUserDataResponseDelegate(GetUserDataResponse eventName);
	public delegate void PurchaseResponseDelegate(PurchaseResponse eventName);
}
