#pragma warning disable 1591

namespace XaaLib.Droid {
	
	
	/// <summary>
	///  Sample usage:
	/// 
	///  public class MyActivity : Activity
	///  {
	///      protected override void OnCreate (Bundle savedInstanceState)
	///      {
	///          base.OnCreate (savedInstanceState);
	///          
	///          // Get the AwesomeTextView
	///          var awesomeTextView = FindViewById<AwesomeTextView> (Resource.Id.awesomeTextView);
	/// 
	///          // Get the string
	///          string someString = Resources.GetString (Resource.String.sample_string);
	/// 
	///          // Get the color
	///          Android.Graphics.Color stringColor = Resources.GetColor (Resource.Color.expensiveAppRed);
	/// 
	///          // Get a dimension
	///          int stringHeight = Resources.GetDimensionPixelSize (Resource.Dimension.StringHeight);
	///      } 
	///  }
	/// 
	/// 
	/// Clean and rebuild the project if the IDs don't show up
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource {
		static Resource() {
			 global::Android.Runtime.ResourceIdManager.UpdateIdValues(); 
		}
		
		public static void UpdateIdValues() {
		}
		
		public partial class Attribute {
			
			static Attribute() {
				 global::Android.Runtime.ResourceIdManager.UpdateIdValues(); 
			}
			
			private Attribute() {
			}
		}
		
		public partial class Drawable {
			
			// aapt resource value: 0x7f020000
			public const int Icon = 2130837504;
			
			// aapt resource value: 0x7f020001
			public const int XaaLibError = 2130837505;
			
			static Drawable() {
				 global::Android.Runtime.ResourceIdManager.UpdateIdValues(); 
			}
			
			private Drawable() {
			}
		}
	}
}
#pragma warning restore 1591
