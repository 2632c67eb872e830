/*
 * Adapter base that turns view-holder callbacks into ItemClick and ItemLongClick events.
 * Subclasses pass OnClick and OnLongClick to their holders, and a click with no subscriber is
 * dropped.
 */
using System;
using Android.Support.V7.Widget;
using Android.Views;

namespace CylaLia.Droid
{
    public abstract class BaseRecycleViewAdapter : RecyclerView.Adapter
    {
        public event EventHandler<RecyclerClickEventArgs> ItemClick;

        public event EventHandler<RecyclerClickEventArgs> ItemLongClick;

        protected void OnClick(RecyclerClickEventArgs args) => this.ItemClick?.Invoke(this, args);

        protected void OnLongClick(RecyclerClickEventArgs args) => this.ItemLongClick?.Invoke(this, args);
    }
}
