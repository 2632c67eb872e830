/*
 * Runs the OneSignal payload binding and the XaaLib Android helpers off a device. The payload
 * tests build objects from JSON text and check that getters read keys, absent keys read as null
 * and setters write back. The helper tests go through Reported, so a clipboard write, intent or
 * reboot is checked as the text it logs to Phone.Reports. Phone.Rooted is shared, so the reboot
 * test restores it to false.
 */
using System.IO;
using System.Linq;
using Android;
using Android.Graphics.Drawables;
using Android.Widget;
using Com.OneSignal.Android;
using Org.Json;
using XaaLib.Droid;
using Xunit;

namespace CylaLia.Tests
{
    public class PayloadTests
    {
        /// <summary>
        /// Overrides ToJSONObject only to call base, which lets the test show that the override
        /// reaches the Java method instead of calling itself.
        /// </summary>
        class MyPayload : OSNotificationPayload
        {
            public MyPayload(JSONObject json) : base(json) { }

            public override JSONObject ToJSONObject() => base.ToJSONObject();
        }

        [Fact]
        public void PayloadIsReadWrittenAndTurnedBackIntoJson()
        {
            var payload = new OSNotificationPayload(new JSONObject("{\"title\":\"Results\",\"priority\":5,\"actionButtons\":[{\"id\":\"open\"}]}"));
            Assert.Equal("Results", payload.Title);
            Assert.Equal(5, payload.Priority);
            Assert.Null(payload.Sound);
            Assert.Equal("open", ((JSONObject)payload.ActionButtons[0]).GetString("id"));
            payload.Title = "Changed";
            payload.Body = "out now";
            // Existing keys keep their order, and the new body key is appended last.
            Assert.Equal("{\"title\":\"Changed\",\"priority\":5,\"actionButtons\":[{\"id\":\"open\"}],\"body\":\"out now\"}", payload.ToJSONObject().ToString());
        }

        [Fact]
        public void SubclassCallsTheJavaToJSONObjectWithoutLooping()
        {
            Assert.Equal("{\"title\":\"Mine\"}", new MyPayload(new JSONObject("{\"title\":\"Mine\"}")).ToJSONObject().ToString());
        }

        [Fact]
        public void NestedClassesKeepTheirOwnFields()
        {
            // The nested ActionButton reads and writes its own JSON, while a BackgroundImageLayout
            // built without JSON leaves its unset fields null.
            var button = new OSNotificationPayload.ActionButton(new JSONObject("{\"id\":\"b1\",\"text\":\"Open\"}"));
            Assert.Equal("Open", button.Text);
            Assert.Null(button.Icon);
            Assert.Equal("{\"id\":\"b1\",\"text\":\"Open\"}", button.ToJSONObject().ToString());
            var layout = new OSNotificationPayload.BackgroundImageLayout { Image = "bg.png" };
            Assert.Equal("bg.png", layout.Image);
            Assert.Null(layout.TitleTextColor);
        }
    }

    public class XaaLibTests
    {
        /// <summary>
        /// One Application serves as the context that every helper call receives.
        /// </summary>
        static readonly Android.App.Application App = new Android.App.Application();

        /// <summary>
        /// Clearing first drops reports left by earlier tests, and the result holds one report per
        /// line.
        /// </summary>
        static string Reported(System.Action action)
        {
            Phone.Reports.Clear();
            action();
            return string.Join("\n", Phone.Reports);
        }

        [Fact]
        public void ClipboardAndDeviceInfo()
        {
            Assert.Equal("clipboard \"roll\": 170401", Reported(() => ClipBoard.CopyToClipboard(App, "roll", "170401")));
            Assert.Equal(28, DeviceUtils.ApiLevel);
            Assert.Equal(Android.OS.Build.Model, DeviceUtils.DeviceModel);
        }

        [Fact]
        public void RebootOnlyOnARootedPhone()
        {
            Phone.Rooted = false;
            // Without root the call throws a Java IOException instead of rebooting.
            Assert.Throws<Java.IO.IOException>(DeviceUtils.Reboot);
            Phone.Rooted = true;
            Assert.Equal("reboot", Reported(DeviceUtils.Reboot));
            Phone.Rooted = false;
        }

        [Fact]
        public void InitializerKeepsTheApplicationContext()
        {
            // init keeps Application.Context as the app context, not the activity it is given,
            // along with the host to ping.
            Android.App.Application.Context = App;
            Initializer.init(new Android.App.Activity(), "127.0.0.1");
            Assert.Same(App, Initializer.getsAppContext());
            Assert.Equal("127.0.0.1", Initializer.getsHostToPing());
            Assert.NotNull(Initializer.getResources());
        }

        [Fact]
        public void FileInTheDownloadFolderOpensWithItsType()
        {
            var folder = FileDirectoryStorage.GetDefaultDownloadDirectory();
            Assert.Equal(Path.Combine(Setup.Home, "Download"), folder);
            // The file name is the URL's last segment with its space kept, placed in the download
            // folder under the test home.
            var path = Path.Combine(folder, FileDirectoryUtils.GetFileNameWithExtension("http://host/files/Date Sheet.pdf"));
            File.WriteAllText(path, "pdf");
            Assert.Equal($"chooser \"Open\": intent VIEW data=file://{path} type=application/pdf file={path} (3 bytes)",
                Reported(() => OtherIntents.OpenFileWithDefaultApp(App, path, "Open")));
            Assert.Contains("type=*/* file=/nowhere/README (missing)", Reported(() => OtherIntents.OpenFileWithDefaultApp(App, "/nowhere/README", "Open")));
        }

        [Fact]
        public void MailAndShareIntents()
        {
            Assert.Equal("chooser \"Mail\": intent SENDTO data=mailto: EMAIL=a@b.edu SUBJECT=Marks", Reported(() => OtherIntents.SendMail(App, "a@b.edu", "Marks", "Mail")));
            Assert.Equal("intent SEND type=text/plain package=com.whatsapp TEXT=Hi", Reported(() => new RateAndShare().ShareWith(App, "S", "Hi", "com.whatsapp")));
            // ShareWith targets one package, while ShareMyApp leaves the target open and appends a
            // store link built from the package ID.
            Assert.Equal("intent SEND type=text/plain TEXT=Get it https://play.google.com/store/apps/details?id=my.app", Reported(() => new RateAndShare().ShareMyApp(App, "S", "Get it", "my.app")));
        }

        [Fact]
        public void FieldBordersReplaceEachOther()
        {
            var field = new EditText(App);
            editText.SetRequiredError(field);
            Assert.Equal(Android.Graphics.Color.Red.Argb, ((ShapeDrawable)field.Background).Paint.Color.Argb);
            // SetSuccess replaces the red border drawable with a green one.
            editText.SetSuccess(field);
            Assert.Equal(Android.Graphics.Color.Green.Argb, ((ShapeDrawable)field.Background).Paint.Color.Argb);
            // A null field is accepted without throwing.
            editText.SetRequiredError(null);
        }
    }
}
