/*
 * Lists stored result documents of one DocType for the current roll number and opens the file
 * behind a tapped row, downloading it first when it is not in the download folder. OnCreateView
 * loads the rows from the database into the static ViewModel and binds them through
 * TabulationAdapter. A tap resolves the file address, from the service for "TABU" or from the
 * stored path otherwise, then opens a local copy or calls LoadNew to download, save and open it.
 * The item, LocalPath and dialog fields carry state from the tap to the download and its progress
 * callback.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading.Tasks;
using Android.App;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V7.Widget;
using Android.Support.V4.Widget;
using Android.Views;
using Android.Widget;
using CylaLia.Database;
using CylaLia.Models;
using CylaLia.Services;
using XaaLib;
using XaaLib.Droid;

namespace CylaLia.Droid
{
    public class TabulationFragment : Android.Support.V4.App.Fragment
    {
        /// <summary>
        /// Set from the fragment arguments in OnCreateView; if the argument is absent it stays
        /// empty.
        /// </summary>
        public string DocType = "";
        /// <summary>
        /// The last tapped row; LoadNew reads its SCH_TITLE when it opens the downloaded file.
        /// </summary>
        private TabulationModel item = new TabulationModel();
        ProgressDialog dialog;
        public static TabulationFragment NewInstance() => new TabulationFragment { Arguments = new Bundle() };

        /// <summary>
        /// Static, so it is shared by instances; it is reloaded in each OnCreateView, and taps map
        /// their position into it.
        /// </summary>
        public static List<TabulationModel> ViewModel { get; set; }
        TabulationAdapter adapter;
        SwipeRefreshLayout refresher;
        ProgressBar progress;

        object UpdateReadMarkCoverPending;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            DocType = Arguments.GetString("DocType", string.Empty);
            // Rows come only from the database, selected by DocType and CurrentUser.RollNo;
            // nothing is fetched from the service to fill the list.
            ViewModel =AnnoucementClass.GetTabulation(DocType, CurrentUser.RollNo);
            var view = inflater.Inflate(Resource.Layout.RecyclerFragment, container, false);

            var recyclerView = view.FindViewById<RecyclerView>(Resource.Id.recyclerView);

            recyclerView.HasFixedSize = true;
            // The adapter keeps this list object and has no way to replace it, so the rows stay as
            // loaded until the view is recreated.
            recyclerView.SetAdapter(adapter = new TabulationAdapter(Activity, ViewModel));

            refresher = view.FindViewById<SwipeRefreshLayout>(Resource.Id.refresher);
            refresher.SetColorSchemeResources(Resource.Color.accent);

            progress = view.FindViewById<ProgressBar>(Resource.Id.progressBar);
            progress.Visibility = ViewStates.Gone;

            return view;
        }

        /// <summary>
        /// The handlers are added in OnStart and removed in OnStop so they are never added twice.
        /// </summary>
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
        /// Pull-to-refresh only stops the spinner, and the list is not reloaded.
        /// </summary>
        void Refresher_Refresh(object sender, EventArgs e)
        {
            refresher.Refreshing = false;
        }
        async void Adapter_ItemClick(object sender, RecyclerClickEventArgs e)
        {
            
            // Stored in the field so LoadNew can use its title when the download completes.
            item = ViewModel[e.Position];

            var urlf = "";
            try
            {
                // Tabulation files need an address from the service, given the stored file name
                // and the roll number. Other types store the address, possibly wrapped in a
                // document-viewer prefix and an embedded flag that are stripped here.
                if (DocType=="TABU")
                    urlf = await AnnoucementService.ExtraPDF(item.OLR_FileName, CurrentUser.RollNo);
                else
                    urlf = item.OLR_FileName.Replace("http://docs.google.com/gview?url=", "").Replace("&embedded=true", "");
                // Unlike the announcements list, this path keeps its spaces. LoadNew builds the
                // same path, so a saved file is found on the next tap.
                LocalPath = Path.Combine(FileDirectoryStorage.GetDefaultDownloadDirectory(), FileDirectoryUtils.GetFileNameWithExtension(urlf));
                
                if (!File.Exists(LocalPath))
                {
                    // LoadNew is not awaited; it opens the file itself once it is written.
                    LoadNew(urlf);

                }
                else
                {
                    // The row's scheme title is passed to the opener.
                    OtherIntents.OpenFileWithDefaultApp(Context, LocalPath,item.SCH_TITLE,true);
                }
            }
            catch (Exception ex)
            {
                // Failures thrown in this method, including one from the awaited service call, are
                // shown as a toast.
                Toast.MakeText(Context, ex.Message, ToastLength.Long).Show();
            }
        }
        string LocalPath = "";
        async void LoadNew(string filePath)
        {
            using WebClient wc = new WebClient();
            // The client and its progress handler serve this one download and are disposed when
            // the method ends.
            Uri u = new Uri(filePath);
            wc.DownloadProgressChanged += WebClient_DownloadProgressChanged;
            
            dialog = new ProgressDialog(Context);
            dialog.SetProgressStyle(ProgressDialogStyle.Horizontal);
            dialog.SetTitle("Downloading...");
            dialog.SetCancelable(true);
            dialog.SetCanceledOnTouchOutside(false);
            dialog.Show();

            byte[] bytes;
            try
            {
                // Progress events go to WebClient_DownloadProgressChanged; the file is opened once
                // it is written.
                bytes = await wc.DownloadDataTaskAsync(u);

            }
            catch (TaskCanceledException tcx)
            {
                // A canceled download leaves without writing a file.
                return;
            }
            catch (Exception ex)
            {
                // Other download failures write nothing; the dialog is retitled and its bar reset
                // to 0.
                dialog.SetTitle("Cancel...");
                dialog.Progress = 0;
                return;
            }
            LocalPath = Path.Combine(FileDirectoryStorage.GetDefaultDownloadDirectory(), FileDirectoryUtils.GetFileNameWithExtension(filePath));
            dialog.SetTitle("Download Complete");
            using FileStream fs = new FileStream(LocalPath, FileMode.Create);
            await fs.WriteAsync(bytes, 0, bytes.Length);
            fs.Close();
            dialog.Progress = 0;
            // The dialog is hidden only after the file is written and handed to the opener with
            // the last tapped row's title.
            OtherIntents.OpenFileWithDefaultApp(Context, LocalPath, item.SCH_TITLE, true);
            dialog.Hide();
        }
        void WebClient_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            // Writes to the dialog field, which holds the dialog of the latest LoadNew; the
            // percentage runs from 0 to 100.
            dialog.Progress = e.ProgressPercentage;
        }
        /// <summary>
        /// Holds a card's date, session, notification number and scheme views; a tap reports its
        /// current AdapterPosition through the adapter's OnClick.
        /// </summary>
        public class MyViewHolder : RecyclerView.ViewHolder
        {
            public TextView txtDate { get; set; }
            public TextView txtSession { get; set; }
            public TextView txtNotiNo { get; set; }
            public TextView txtScheme { get; set; }

            public MyViewHolder(View itemView, Action<RecyclerClickEventArgs> clickListener, Action<RecyclerClickEventArgs> longClickListener) : base(itemView)
            {
                txtDate = itemView.FindViewById<TextView>(Resource.Id.txtDate);
                txtSession = itemView.FindViewById<TextView>(Resource.Id.txtSession);
                txtNotiNo = itemView.FindViewById<TextView>(Resource.Id.txtNotiNo);
                txtScheme = itemView.FindViewById<TextView>(Resource.Id.txtScheme);
                

                itemView.Click += (sender, e) => clickListener(new RecyclerClickEventArgs { View = itemView, Position = AdapterPosition });
            }
        }
        /// <summary>
        /// Binds tabulation cards over the list given at construction; ItemClick comes from
        /// BaseRecycleViewAdapter.
        /// </summary>
        class TabulationAdapter : BaseRecycleViewAdapter
        {
            
            List<TabulationModel> viewModel;
            Activity activity;

            public TabulationAdapter(Activity activity, List<TabulationModel> viewModel)
            {
                this.viewModel = viewModel;
                this.activity = activity;
            }
            public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
            {
                View itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.TabulationFragmentCardHolder, parent, false);
                return new MyViewHolder(itemView, OnClick, OnLongClick);
            }

            public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
            {

                var item = viewModel[position];
                var myHolder = holder as MyViewHolder;
                myHolder.txtDate.Text =item.OLR_ResultDate;
                // Rows are recycled, so a row hidden for an item with no number is shown again.
                if (item.OLR_NotiNum!=null)
                {
                    myHolder.txtNotiNo.Text = item.OLR_NotiNum;
                    myHolder.txtNotiNo.Visibility = Android.Views.ViewStates.Visible;
                }
                else
                    myHolder.txtNotiNo.Visibility = Android.Views.ViewStates.Gone;
                // Joins the trimmed scheme title and RType, so " Annual " and "A" give "Annual ,
                // A".
                myHolder.txtScheme.Text = item.SCH_TITLE.Trim() +" , " + item.RType;
                
                myHolder.txtSession.Text = item.ES_NAME;
            }
            public override int ItemCount => viewModel.Count;
        }
    }
}
