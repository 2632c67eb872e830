#pragma warning disable 1591

// Hand-kept in the shape that aapt generates: one const per resource under Resources/.

namespace CylaLia.Droid {
	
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
			public const int icon = 2130837504;
			
			static Drawable() {
				 global::Android.Runtime.ResourceIdManager.UpdateIdValues(); 
			}
			
			private Drawable() {
			}
		}
		
		public partial class Layout {
			
			// aapt resource value: 0x7f030000
			public const int activity_add_item = 2130903040;
			
			// aapt resource value: 0x7f030001
			public const int activity_browse_item_detail = 2130903041;
			
			// aapt resource value: 0x7f030002
			public const int activity_login = 2130903042;
			
			// aapt resource value: 0x7f030003
			public const int activity_main = 2130903043;
			
			// aapt resource value: 0x7f030004
			public const int AnnoucementsFragmentCardHolder = 2130903044;
			
			// aapt resource value: 0x7f030005
			public const int fragment_about = 2130903045;
			
			// aapt resource value: 0x7f030006
			public const int RecyclerFragment = 2130903046;
			
			// aapt resource value: 0x7f030007
			public const int SimpleToolbar = 2130903047;
			
			// aapt resource value: 0x7f030008
			public const int TabulationFragmentCardHolder = 2130903048;
			
			static Layout() {
				 global::Android.Runtime.ResourceIdManager.UpdateIdValues(); 
			}
			
			private Layout() {
			}
		}
		
		public partial class Array {
			
			// aapt resource value: 0x7f040000
			public const int tabs = 2130968576;
			
			static Array() {
				 global::Android.Runtime.ResourceIdManager.UpdateIdValues(); 
			}
			
			private Array() {
			}
		}
		
		public partial class Color {
			
			// aapt resource value: 0x7f050000
			public const int accent = 2131034112;
			
			static Color() {
				 global::Android.Runtime.ResourceIdManager.UpdateIdValues(); 
			}
			
			private Color() {
			}
		}
		
		public partial class Id {
			
			// aapt resource value: 0x7f060000
			public const int annoucetion_notificationTitle = 2131099648;
			
			// aapt resource value: 0x7f060001
			public const int buttonLogin = 2131099649;
			
			// aapt resource value: 0x7f060002
			public const int buttonSave = 2131099650;
			
			// aapt resource value: 0x7f060003
			public const int cards_dmc = 2131099651;
			
			// aapt resource value: 0x7f060004
			public const int cards_marksheet = 2131099652;
			
			// aapt resource value: 0x7f060005
			public const int cards_pdc = 2131099653;
			
			// aapt resource value: 0x7f060006
			public const int cards_signout = 2131099654;
			
			// aapt resource value: 0x7f060007
			public const int cards_thesis = 2131099655;
			
			// aapt resource value: 0x7f060008
			public const int editTextDescription = 2131099656;
			
			// aapt resource value: 0x7f060009
			public const int editTextPassword = 2131099657;
			
			// aapt resource value: 0x7f06000a
			public const int editTextTitle = 2131099658;
			
			// aapt resource value: 0x7f06000b
			public const int editTextUserId = 2131099659;
			
			// aapt resource value: 0x7f06000c
			public const int pager = 2131099660;
			
			// aapt resource value: 0x7f06000d
			public const int progressBar = 2131099661;
			
			// aapt resource value: 0x7f06000e
			public const int recyclerView = 2131099662;
			
			// aapt resource value: 0x7f06000f
			public const int refresher = 2131099663;
			
			// aapt resource value: 0x7f060010
			public const int simpleToolbar = 2131099664;
			
			// aapt resource value: 0x7f060011
			public const int tabLayout = 2131099665;
			
			// aapt resource value: 0x7f060012
			public const int textViewDescription = 2131099666;
			
			// aapt resource value: 0x7f060013
			public const int textViewLearnMore = 2131099667;
			
			// aapt resource value: 0x7f060014
			public const int toolbar = 2131099668;
			
			// aapt resource value: 0x7f060015
			public const int txtDate = 2131099669;
			
			// aapt resource value: 0x7f060016
			public const int txtDay = 2131099670;
			
			// aapt resource value: 0x7f060017
			public const int txtMonth = 2131099671;
			
			// aapt resource value: 0x7f060018
			public const int txtNotiNo = 2131099672;
			
			// aapt resource value: 0x7f060019
			public const int txtScheme = 2131099673;
			
			// aapt resource value: 0x7f06001a
			public const int txtSession = 2131099674;
			
			// aapt resource value: 0x7f06001b
			public const int txtYear = 2131099675;
			
			// aapt resource value: 0x7f06001c
			public const int contentFrame = 2131099676;
			
			static Id() {
				 global::Android.Runtime.ResourceIdManager.UpdateIdValues(); 
			}
			
			private Id() {
			}
		}
		
		public partial class Menu {
			
			// aapt resource value: 0x7f070000
			public const int cards_menu = 2131165184;
			
			static Menu() {
				 global::Android.Runtime.ResourceIdManager.UpdateIdValues(); 
			}
			
			private Menu() {
			}
		}
		
		public partial class String {
			
			// aapt resource value: 0x7f080000
			public const int app_name = 2131230720;
			
			// aapt resource value: 0x7f080001
			public const int str_inetException = 2131230721;
			
			static String() {
				 global::Android.Runtime.ResourceIdManager.UpdateIdValues(); 
			}
			
			private String() {
			}
		}
		
		public partial class Style {
			
			// aapt resource value: 0x7f090000
			public const int SplashTheme = 2131296256;
			
			static Style() {
				 global::Android.Runtime.ResourceIdManager.UpdateIdValues(); 
			}
			
			private Style() {
			}
		}
	}
}
#pragma warning restore 1591
