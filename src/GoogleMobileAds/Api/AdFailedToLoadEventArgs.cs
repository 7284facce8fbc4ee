/*
 * Event data for a failed ad load; Message carries the failure text.
 */
using System;

namespace GoogleMobileAds.Api {
    public class AdFailedToLoadEventArgs : EventArgs {
        public string Message {
            get;
            set;
        }
    }
}
