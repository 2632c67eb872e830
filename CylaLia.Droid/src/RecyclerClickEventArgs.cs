/*
 * Event data for adapter row clicks: the tapped row's view and its adapter position.
 */
using System;
using Android.Views;

namespace CylaLia.Droid
{
    public class RecyclerClickEventArgs : EventArgs
    {
        public View View { get; set; }

        public int Position { get; set; }
    }
}
