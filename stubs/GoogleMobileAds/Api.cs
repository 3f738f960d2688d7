/*
 * Stand-in for the Google Mobile Ads plug-in's API types that its client interfaces
 * (src/GoogleMobileAds/Common) and admobdemo use: the ad request, the ad size and the event args.
 */
using System;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class AdSize
	{
		public int Width { get; private set; }
		public int Height { get; private set; }

		public AdSize(int width, int height) { Width = width; Height = height; }

		public static readonly AdSize Banner = new AdSize(320, 50);
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message { get; set; }
	}

	// Raised by an ad loader (IAdLoaderClient), which nothing here uses.
	public class CustomNativeEventArgs : EventArgs { }
}
