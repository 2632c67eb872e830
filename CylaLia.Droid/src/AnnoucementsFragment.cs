/*
 * Lists announcements in a RecyclerView, first from the local database and then, when online,
 * together with whatever the service returns. OnCreateView loads the stored rows into the static
 * ViewModel, builds the adapter over that list and starts GetLatestAnnouce without awaiting it.
 * Any new rows are inserted locally, read back and handed to the adapter. Tapping a row opens the
 * linked file from the download folder if it is already there; otherwise LoadNew downloads it with
 * a progress dialog, writes it and opens it. The LocalPath and dialog fields are shared by the
 * click handler, the download and the progress callback.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V7.Widget;
using Android.Support.V4.Widget;
using Android.Views;
using Android.Widget;
using CylaLia.Database;
using CylaLia.Models;
using CylaLia.Services;
using Plugin.Connectivity;
using XaaLib;
using XaaLib.Droid;

namespace CylaLia.Droid
{
    public class AnnoucementsFragment : Android.Support.V4.App.Fragment, IFragmentVisible
    {
        public void BecameVisible()
        {
        }

        public static AnnoucementsFragment NewInstance() => new AnnoucementsFragment { Arguments = new Bundle() };

        /// <summary>
        /// Static, so it outlives the view and is shared by every instance. It is reloaded from the
        /// database in each OnCreateView, and Adapter_ItemClick reads it to map a row position to
        /// its announcement.
        /// </summary>
        public static List<AnnoucementsModel> ViewModel { get; set; }
        AnnoucementsAdapter adapter;
        SwipeRefreshLayout refresher;
        RecyclerView recyclerView;
        ProgressBar progress;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            ViewModel = AnnoucementClass.GetAnnoucements();
            
            var view = inflater.Inflate(Resource.Layout.RecyclerFragment, container, false);
            recyclerView = view.FindViewById<RecyclerView>(Resource.Id.recyclerView);
            // Tells the RecyclerView that adapter content changes will not change its own size, so
            // updates need no relayout of the view itself.
            recyclerView.HasFixedSize = true;
            recyclerView.SetAdapter(adapter = new AnnoucementsAdapter(Activity, ViewModel));

            refresher = view.FindViewById<SwipeRefreshLayout>(Resource.Id.refresher);
            refresher.SetColorSchemeResources(Resource.Color.accent);

            progress = view.FindViewById<ProgressBar>(Resource.Id.progressBar);
            // The layout's progress bar stays hidden; downloads show a ProgressDialog instead.
            progress.Visibility = ViewStates.Gone;
            // GetLatestAnnouce is async void, so the view is returned while the fetch runs, and
            // the stored list is what appears first.
            GetLatestAnnouce();
            return view;
        }
        async void GetLatestAnnouce()
        {
            // Without a connection only a toast is shown, and the list already loaded from the
            // database stays as it is.
            var isConnected= Plugin.Connectivity.CrossConnectivity.Current.IsConnected;
            if (isConnected)
            {

                // The largest stored announcement id is sent to the service, and any rows it
                // returns are inserted before the whole list is read back.
                var dlid = AnnoucementClass.GetMaxAnnouceId();
                var answModel = await AnnoucementService.GetAnnoucements(dlid);
                // An empty reply changes nothing, so neither the database nor the adapter is
                // touched.
                if (answModel.Count>0)
                {
                    AnnoucementClass.InsertAnnoucements(answModel);
                    // The static ViewModel is replaced with the reread list, and that same list
                    // object goes to the adapter, keeping click positions and displayed rows in
                    // step.
                    ViewModel = AnnoucementClass.GetAnnoucements();
                    adapter.AddToList(ViewModel);
                    adapter.NotifyDataSetChanged();
                }

            }
            else
            {
                Toast.MakeText(Context, GetString(Resource.String.str_inetException), ToastLength.Long).Show();

            }
        }
        public override void OnStart()
        {
            base.OnStart();
            refresher.Refresh += Refresher_Refresh;

            adapter.ItemClick += Adapter_ItemClick;
        }
        public override void OnStop()
        {
            base.OnStop();
            refresher.Refresh -= Refresher_Refresh;

            adapter.ItemClick -= Adapter_ItemClick;
        }
        /// <summary>
        /// Pull-to-refresh only stops the spinner; no reload starts from here.
        /// </summary>
        void Refresher_Refresh(object sender, EventArgs e)
        {
            refresher.Refreshing = false;
        }

        /// <summary>
        /// Written by Adapter_ItemClick and again by LoadNew after a download, then passed to the
        /// opener.
        /// </summary>
        private string LocalPath = "";
        private void Adapter_ItemClick(object sender, RecyclerClickEventArgs e)
        {
            var item = ViewModel[e.Position];
            // Removes a document-viewer prefix and an embedded flag that may wrap the stored path,
            // leaving the direct file address; a path without them passes through unchanged.
            var urlf = item.DLI_FilePath.Replace("http://docs.google.com/gview?url=", "").Replace("&embedded=true", "");
                        try
            {
                // Spaces are removed from the file name, for the check, the write and the opening alike.
                LocalPath = Path.Combine(FileDirectoryStorage.GetDefaultDownloadDirectory(), FileDirectoryUtils.GetFileNameWithExtension(urlf)).Replace(" ","");

                // An existing file is opened at once instead of being downloaded again. Otherwise
                // LoadNew runs without being awaited and opens the file itself once it is written.
                if (!File.Exists(LocalPath))
                {
                    LoadNew(urlf);

                }
                else
                {
                    OtherIntents.OpenFileWithDefaultApp(Context, LocalPath,"",true);
                }
            }
            catch (Exception ex)
            {
                // Failures thrown in this method are shown as a toast with the exception message.
                Toast.MakeText(Context, ex.Message, ToastLength.Long).Show();
            }
        }
        /// <summary>
        /// Set by each LoadNew call and updated by the progress callback, so it refers to the
        /// dialog of the latest download.
        /// </summary>
        ProgressDialog dialog;
        async void LoadNew(string filePath)
        {
            using WebClient wc = new WebClient();
            // The WebClient and its progress handler serve this one download, and the using
            // declaration disposes the client when the method ends.
            Uri u = new Uri(filePath);
            wc.DownloadProgressChanged += WebClient_DownloadProgressChanged;

            dialog = new ProgressDialog(Context);
            dialog.SetProgressStyle(ProgressDialogStyle.Horizontal);
            dialog.SetTitle("Downloading...");
            // Back can dismiss the dialog, but a touch outside it cannot.
            dialog.SetCancelable(true);
            dialog.SetCanceledOnTouchOutside(false);
            dialog.Show();

            byte[] bytes;
            try
            {
                // Progress arrives through WebClient_DownloadProgressChanged while this awaits the
                // whole body in memory.
                bytes = await wc.DownloadDataTaskAsync(u);

            }
            catch (TaskCanceledException tcx)
            {
                // A canceled download leaves without writing anything or changing the dialog.
                return;
            }
            catch (Exception ex)
            {
                // Other failures also write nothing; the dialog is retitled and its bar set back
                // to 0.
                dialog.SetTitle("Cancel...");
                dialog.Progress = 0;
                return;
            }
            // Built the same way as in Adapter_ItemClick, so that method's File.Exists check finds
            // this file on the next tap and skips the download.
            LocalPath = Path.Combine(FileDirectoryStorage.GetDefaultDownloadDirectory(), FileDirectoryUtils.GetFileNameWithExtension(filePath)).Replace(" ","");
            dialog.SetTitle("Download Complete");
            using FileStream fs = new FileStream(LocalPath, FileMode.Create);
            // FileMode.Create on the line above replaces any file already at this path.
            await fs.WriteAsync(bytes, 0, bytes.Length);
            fs.Close();
            dialog.Progress = 0;
            // The dialog is hidden only after the file has been written and handed to the opener.
            OtherIntents.OpenFileWithDefaultApp(Context, LocalPath,"",true);
            dialog.Hide();
        }
        /// <summary>
        /// ProgressPercentage runs from 0 to 100 and drives the horizontal bar.
        /// </summary>
        void WebClient_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            dialog.Progress = e.ProgressPercentage;
        }
        /// <summary>
        /// Holds a card's day, month, title and year views; a tap reports the row through the
        /// adapter's OnClick.
        /// </summary>
        public class MyViewHolder : RecyclerView.ViewHolder
        {
            public TextView txtDay { get; set; }
            public TextView txtMonth { get; set; }
            public TextView txtTitle { get; set; }
            public TextView txtYear { get; set; }

            public MyViewHolder(View itemView, Action<RecyclerClickEventArgs> clickListener, Action<RecyclerClickEventArgs> longClickListener) : base(itemView)
            {
                txtDay = itemView.FindViewById<TextView>(Resource.Id.txtDay);
                txtMonth = itemView.FindViewById<TextView>(Resource.Id.txtMonth);
                txtTitle= itemView.FindViewById<TextView>(Resource.Id.annoucetion_notificationTitle);
                txtYear = itemView.FindViewById<TextView>(Resource.Id.txtYear);
                
                // AdapterPosition is read at click time, so a recycled holder reports the row it
                // currently shows.
                itemView.Click += (sender, e) => clickListener(new RecyclerClickEventArgs { View = itemView, Position = AdapterPosition });
            }
        }
        /// <summary>
        /// Binds announcement cards; ItemClick is inherited from BaseRecycleViewAdapter and handled
        /// by the fragment.
        /// </summary>
        class AnnoucementsAdapter : BaseRecycleViewAdapter
        {

            List<AnnoucementsModel> viewModel;
            Activity activity;

            public AnnoucementsAdapter(Activity activity, List<AnnoucementsModel> viewModel)
            {
                this.viewModel = viewModel;
                this.activity = activity;
            }

            /// <summary>
            /// Clears the list the adapter held, then adopts the given list. When that list is the
            /// fragment's ViewModel, the adapter and the click lookups share one list.
            /// </summary>
            public void AddToList(List<AnnoucementsModel> newitemslist)
            {
                this.viewModel.Clear();
                this.viewModel = newitemslist;
                this.NotifyDataSetChanged();
            }
            public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
            {
                View itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.AnnoucementsFragmentCardHolder, parent, false);
                return new MyViewHolder(itemView, OnClick, OnLongClick);
            }

            public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
            {
                var item = viewModel[position];
                // The cast holds because OnCreateViewHolder only ever creates MyViewHolder.
                var myHolder = holder as MyViewHolder;
                myHolder.txtDay.Text =item.Day;
                myHolder.txtMonth.Text = item.Month;
                myHolder.txtTitle.Text = item.DLI_Title;
                myHolder.txtYear.Text = item.Year;

            }
            public override int ItemCount => viewModel.Count;
        }
    }
}
