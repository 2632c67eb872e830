// Runs XaaLib.Droid's calls on the Android stand-in and prints what the phone did. The first
// argument is a file to open with its default app (this file's project when none is given).
using System;
using System.IO;
using Android;
using Android.Widget;
using XaaLib.Droid;

class Program
{
    static void Main(string[] args)
    {
        var context = new Android.App.Application();
        Android.App.Application.Context = context;
        Initializer.init(context);

        ClipBoard.CopyToClipboard(context, "roll number", "170401");
        Console.WriteLine($"device: {DeviceUtils.DeviceManufacturer} {DeviceUtils.DeviceModel}, API {DeviceUtils.ApiLevel}");
        Console.WriteLine($"download folder: {FileDirectoryStorage.GetDefaultDownloadDirectory()}");

        var file = Path.GetFullPath(args.Length > 0 ? args[0] : "examples/XaaLibExample/XaaLibExample.csproj");
        OtherIntents.OpenFileWithDefaultApp(context, file, "Open with");
        new RateAndShare().ShareMyApp(context, "Results", "Get your results", "com.example.results");
        OtherIntents.SendMail(context, "exams@example.edu", "Re-evaluation", "Send mail");

        var field = new EditText(context);
        editText.SetRequiredError(field);
        Console.WriteLine($"required field border: {field.Background}");
        editText.SetSuccess(field);
        Console.WriteLine($"filled field border: {field.Background}");

        foreach (var rooted in new[] { false, true })
        {
            Phone.Rooted = rooted;
            try
            {
                DeviceUtils.Reboot();
            }
            catch (Java.IO.IOException e)
            {
                Console.WriteLine($"reboot refused: {e.Message}");
            }
        }
    }
}
