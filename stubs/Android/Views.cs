// Stand-in for Android.Views and Android.Widget: a tree of views with ids, visibility and clicks,
// layouts and menus inflated from the app's own XML files, and toasts reported by the phone.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.Content;
using Android.Graphics.Drawables;

namespace Android.Views
{
    public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }

    public partial class View : Java.Lang.Object
    {
        public View(Context context) { Context = context; }

        public Context Context { get; }
        public Drawable Background { get; set; }
        public int Id { get; set; }
        public ViewStates Visibility { get; set; }

        public event EventHandler Click;

        public bool PerformClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
            return Click != null;
        }

        public T FindViewById<T>(int id) where T : View => All().FirstOrDefault(v => v.Id == id) as T;

        /// <summary>This view and all below it.</summary>
        internal virtual IEnumerable<View> All() => new[] { this };
    }

    public class ViewGroup : View
    {
        public ViewGroup(Context context) : base(context) { }

        internal readonly List<View> Children = new List<View>();

        public void AddView(View child) => Children.Add(child);

        public void RemoveView(View view) => Children.Remove(view);

        internal override IEnumerable<View> All() => new[] { this }.Concat(Children.SelectMany(c => c.All()));
    }

    public class LayoutInflater : Java.Lang.Object
    {
        /// <summary>View classes by the name a layout file gives them; other container names are plain view groups.</summary>
        static readonly Dictionary<string, Type> ViewTypes = typeof(View).Assembly.GetTypes()
            .Where(t => typeof(View).IsAssignableFrom(t)).ToDictionary(t => t.Name);

        readonly Context context;

        LayoutInflater(Context context) { this.context = context; }

        public static LayoutInflater From(Context context) => new LayoutInflater(context);

        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            var name = Phone.ResourceName("Layout", resource);
            var view = Build(XElement.Load(Phone.ResourceFile(name)), name);
            if (attachToRoot)
                root.AddView(view);
            // Android returns root here when attachToRoot is true; this stub always returns the
            // inflated view.
            return view;
        }

        View Build(XElement element, string layout)
        {
            var typeName = element.Name.LocalName.Split('.').Last();
            // Android throws InflateException for a tag it cannot resolve; this stub makes a plain
            // ViewGroup or View instead.
            var type = ViewTypes.TryGetValue(typeName, out var known) ? known : element.HasElements || typeName.EndsWith("Layout") ? typeof(ViewGroup) : typeof(View);
            var view = (View)Activator.CreateInstance(type, context);
            view.Id = Phone.IdAttribute(element, layout);
            if (view is Android.Widget.TextView text)
                text.Text = Phone.Text((string)element.Attribute(Phone.AndroidNs + "text"));
            foreach (var child in element.Elements())
                ((ViewGroup)view).AddView(Build(child, layout));
            return view;
        }
    }

    public interface IMenuItem
    {
        int ItemId { get; }
    }

    public interface IMenu { }

    class MenuItem : IMenuItem
    {
        public int ItemId { get; set; }
        public string Title { get; set; }
    }

    class Menu : IMenu
    {
        public readonly List<MenuItem> Items = new List<MenuItem>();
    }

    public class MenuInflater : Java.Lang.Object
    {
        public void Inflate(int menuRes, IMenu menu)
        {
            var name = Phone.ResourceName("Menu", menuRes);
            // Only top-level item elements are read; Android's MenuInflater also reads items
            // inside group elements and submenus.
            foreach (var item in XElement.Load(Phone.ResourceFile(name)).Elements("item"))
                ((Menu)menu).Items.Add(new MenuItem { ItemId = Phone.IdAttribute(item, name), Title = Phone.Text((string)item.Attribute(Phone.AndroidNs + "title")) });
        }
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

    public class Button : TextView
    {
        public Button(Context context) : base(context) { }
    }

    public class ProgressBar : Android.Views.View
    {
        public ProgressBar(Context context) : base(context) { }
    }

    public enum ToastLength { Short, Long }

    public class Toast : Java.Lang.Object
    {
        string text;

        /// <summary>
        /// The duration is ignored and Show only reports the text; Android shows the toast on
        /// screen for the chosen length.
        /// </summary>
        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast { text = text };

        public void Show() => Phone.Report("toast: " + text);
    }
}
