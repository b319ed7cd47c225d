// Stand-in for the Google Mobile Ads types that src/GoogleMobileAds/Common/ClientInterfaces.cs names.
using System;

namespace GoogleMobileAds.Api {

	public class AdRequest {
	}

	public class AdSize {
	}

	public class AdFailedToLoadEventArgs : EventArgs {
	}

	public class CustomNativeEventArgs : EventArgs {
	}
}
