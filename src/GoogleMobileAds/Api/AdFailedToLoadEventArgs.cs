/*
 * Event data for a failed ad load; the Android ad backend forwards its Message to the delegate's
 * OnError.
 */
using System;

namespace GoogleMobileAds.Api
{
    public class AdFailedToLoadEventArgs : System.EventArgs
    {
        public AdFailedToLoadEventArgs()
        {
        }

        public string Message { get; set; }
    }
}
