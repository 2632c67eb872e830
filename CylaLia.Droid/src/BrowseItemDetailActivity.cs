/*
 * Detail screen for one Item. It reads the item as JSON from the "data" intent extra, builds an
 * ItemDetailViewModel from it, shows the description, and uses the item's text as the toolbar
 * title with an up arrow to MainActivity.
 */
using Android.App;
using Android.OS;
using Android.Widget;
using Newtonsoft.Json;
using CylaLia.Models;
using CylaLia.ViewModels;

namespace CylaLia.Droid
{
    [Activity(Label = "Details", ParentActivity = typeof(MainActivity))]
    [MetaData("android.support.PARENT_ACTIVITY", Value = ".MainActivity")]
    public class BrowseItemDetailActivity : BaseActivity
    {
        private ItemDetailViewModel viewModel;

        protected override int LayoutResource => Resource.Layout.activity_browse_item_detail;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // The caller must put the serialized Item under the "data" key.
            var data = Intent.GetStringExtra("data");
            var item = JsonConvert.DeserializeObject<Item>(data);

            this.viewModel = new ItemDetailViewModel(item);

            FindViewById<TextView>(Resource.Id.textViewDescription).Text = item.Description;
            // The toolbar has to be set as the support action bar before SupportActionBar can be
            // configured.
            Toolbar = FindViewById<Android.Support.V7.Widget.Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(Toolbar);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.Title = item.Text;
        }

        protected override void OnStart()
        {
            base.OnStart();

        }

        protected override void OnStop()
        {
            base.OnStop();
        }
    }
}
