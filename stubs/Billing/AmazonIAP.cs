// Stand-in for the Amazon in-app purchasing plug-in: the response and error types that the
// project's own part of it (com/amazon/device/iap/cpt/AmazonUnityActivityHandler.cs) names in its
// delegates and its IDelegator. Nothing calls the plug-in, so nothing is ever bought through it.
namespace com.amazon.device.iap.cpt
{
	public class AmazonException : System.Exception { }
	public class GetProductDataResponse { }
	public class GetPurchaseUpdatesResponse { }
	public class GetUserDataResponse { }
	public class PurchaseResponse { }
}
