/*
 * Collects a title and description, and on the save button's click wraps them in a new Item, hands
 * it to a fresh ItemsViewModel's AddItemCommand and closes the screen.
 */
using System;

using Android.App;
using Android.Widget;

using Android.Support.Design.Widget;
using CylaLia.Models;
using CylaLia.ViewModels;

namespace CylaLia.Droid
{
    [Activity(Label = "AddItemActivity")]
    public class AddItemActivity : Activity
    {
        FloatingActionButton saveButton;
        EditText title, description;

        public ItemsViewModel ViewModel { get; set; }

        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_add_item);
            ViewModel = new ItemsViewModel();

            saveButton = FindViewById<FloatingActionButton>(Resource.Id.buttonSave);

            title = FindViewById<EditText>(Resource.Id.editTextTitle);
            description = FindViewById<EditText>(Resource.Id.editTextDescription);

            saveButton.Click += SaveButton_Click;
        }

        /// <summary>
        /// The handler is attached once in OnCreate and never removed, since the button lives as
        /// long as the activity.
        /// </summary>
        void SaveButton_Click(object sender, EventArgs e)
        {
            var model = new Item
            {
                Text = title.Text,
                Description = description.Text
            };
            this.ViewModel.AddItemCommand.Execute(model);

            // Finish follows Execute directly, and no result of the command is checked before the
            // screen closes.
            Finish();
        }
    }
}
