using UnityEngine;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Callbacks a platform ad client raises for ad lifecycle events. Implementers expect them in
    /// order: loaded or failed, then opened, closing and closed.
    /// </summary>
    interface IAdListener
    {
        /// <summary>
        /// Called when an ad is loaded.
        /// </summary>
        void FireAdLoaded();

        /// <summary>
        /// Called when the ad failed to load.
        /// </summary>
        void FireAdFailedToLoad(string message);

		/// <summary>
		/// Called when an ad opens an overlay that covers the screen.
		/// </summary>
		void FireAdOpened();

        /// <summary>
        /// Called before closing the ad.
        /// </summary>
        void FireAdClosing();

		/// <summary>
		/// Called when an ad is closed.
		/// </summary>
        void FireAdClosed();

        /// <summary>
        /// Called when the user will leave the app.
        /// </summary>
        void FireAdLeftApplication();
    }
}
