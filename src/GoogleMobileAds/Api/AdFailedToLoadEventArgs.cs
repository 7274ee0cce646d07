/*
 * Event data for ad-load failures, carrying one settable Message string.
 */
using UnityEngine;
using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Api {
	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message { get; set; }
	}
	
}
