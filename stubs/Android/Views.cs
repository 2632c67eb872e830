// Stand-in for Android.Views and Android.Widget: views with the properties the app sets.
using Android.Content;
using Android.Graphics.Drawables;

namespace Android.Views
{
    public partial class View : Java.Lang.Object
    {
        public View(Context context) { Context = context; }

        public Context Context { get; }
        public Drawable Background { get; set; }
    }
}

namespace Android.Widget
{
    public partial class TextView : Android.Views.View
    {
        public TextView(Context context) : base(context) { }

        public string Text { get; set; }
    }

    public partial class EditText : TextView
    {
        public EditText(Context context) : base(context) { }
    }
}
