/*
 * Shows the about layout in a tab and, when its learn-more button is tapped, runs the view model's
 * OpenWebCommand with a null parameter. OnCreateView inflates the layout, creates a new
 * AboutViewModel and finds the button. OnStart attaches the click handler and OnStop detaches it,
 * so taps are handled only while the fragment is started and the handler is never attached twice.
 */
using System;

using Android.OS;
using Android.Views;
using Android.Widget;
using CylaLia.ViewModels;
using Android.Support.V4.App;

namespace CylaLia.Droid
{
    public class AboutFragment : Android.Support.V4.App.Fragment, IFragmentVisible
    {
        public static AboutFragment NewInstance() => new AboutFragment { Arguments = new Bundle() };

        public AboutViewModel ViewModel { get; set; }
        Button learnMoreButton;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_about, container, false);
            this.ViewModel = new AboutViewModel();

            learnMoreButton = view.FindViewById<Button>(Resource.Id.textViewLearnMore);

            return view;
        }

        public override void OnStart()
        {
            base.OnStart();

            learnMoreButton.Click += LearnMoreButton_Click;
        }

        public override void OnStop()
        {
            base.OnStop();

            learnMoreButton.Click -= LearnMoreButton_Click;
        }

        /// <summary>
        /// MainActivity calls this when the page is selected; this fragment refreshes nothing then.
        /// </summary>
        public void BecameVisible() { }

        void LearnMoreButton_Click(object sender, EventArgs e) => this.ViewModel.OpenWebCommand.Execute(null);
    }
}
