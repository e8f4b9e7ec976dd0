/*
 * Plain EventArgs subclass carrying one settable Message string, with an empty constructor.
 */
using System;

namespace GoogleMobileAds.Api
{
    public class AdFailedToLoadEventArgs : EventArgs
    {
        public AdFailedToLoadEventArgs()
        {
            
        }

        public string Message { get; set; }
    }
}
