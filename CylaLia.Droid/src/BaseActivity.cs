/*
 * Base for activities that supply their layout through LayoutResource, which OnCreate passes to
 * SetContentView; subclasses find and assign Toolbar themselves.
 */
using Android.OS;
using Android.Support.V7.App;
using Android.Support.V7.Widget;

namespace CylaLia.Droid
{
    public class BaseActivity : AppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(LayoutResource);

        }
        public Toolbar Toolbar { get; set; }

        protected virtual int LayoutResource { get; }

        protected int ActionBarIcon
        {
            // Setting the icon does nothing while Toolbar is still null.
            set => Toolbar ?.SetNavigationIcon(value);
        }
    }
}
