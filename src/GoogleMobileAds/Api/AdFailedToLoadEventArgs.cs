/*
 * Event data for a failed ad load, holding the failure text in Message.
 */
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }

        public AdFailedToLoadEventArgs()
        {

        }
    }

}
