// Stand-in for the tweening library and Unity Ads: src/ names only their namespaces.
namespace DG.Tweening {

	public static class DOTween {
	}
}

namespace UnityEngine.Advertisements {

	public static class Advertisement {
	}
}
