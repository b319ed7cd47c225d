/*
 * Ad API enums for placement, gender, native ad type and purchase outcome, plus interfaces that
 * hand in-app purchases either to a custom processor, which records a PurchaseResolutionType on
 * each purchase, or to a default processor, which receives completed IInAppPurchaseResult items
 * and answers whether a sku is valid.
 */
namespace GoogleMobileAds.Api {

	public enum AdPosition {
		Top = 0,
		Bottom = 1,
		TopLeft = 2,
		TopRight = 3,
		BottomLeft = 4,
		BottomRight = 5,
		Center = 6,
	}

	public enum Gender {
		Unknown = 0,
		Male = 1,
		Female = 2,
	}

	public interface ICustomInAppPurchase {
		string ProductId { get; }

		void RecordResolution(PurchaseResolutionType resolution);
	}

	public interface ICustomInAppPurchaseProcessor {
		void ProcessInAppPurchase(ICustomInAppPurchase purchase);
	}

	public interface IDefaultInAppPurchaseProcessor {
		void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

		bool IsValidPurchase(string sku);

		string AndroidPublicKey { get; }
	}

	public interface IInAppPurchaseResult {
		string ProductId { get; }

		void FinishPurchase();
	}

	public enum NativeAdType {
		CustomTemplate = 0,
	}

	public enum PurchaseResolutionType {
		Failure = 0,
		Success = 1,
		Cancelled = 2,
		InvalidProduct = 3,
	}
}
