// Stand-in for the studio's cross-promotion service, which hands out banners of its other games. The
// service can't be reached here, so it always answers that no promotion is available.
using UnityEngine;

namespace CrossPromotion
{
	public class Promotion
	{
		public Sprite menuSprite, submenuSprite, quitSprite;
		public string gameUrl;
	}

	public static class CrossPromotionService
	{
		// The promotion to show, or null when none is available.
		public static Promotion RequestPromotion()
		{
			Debug.Log("Cross-promotion: no promotion available");
			return null;
		}
	}
}
