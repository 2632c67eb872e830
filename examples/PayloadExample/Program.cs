// Builds a push payload from a JSON object (the first argument, or a small one of its own),
// reads it, changes its title and prints it back as JSON.
using System;
using Com.OneSignal.Android;
using Org.Json;

class Program
{
    static void Main(string[] args)
    {
        var json = args.Length > 0 ? args[0]
            : "{\"title\":\"Results\",\"body\":\"Semester 7 results are out\",\"priority\":5,\"actionButtons\":[{\"id\":\"open\",\"text\":\"Open\"}]}";
        var payload = new OSNotificationPayload(new JSONObject(json));
        Console.WriteLine($"title: {payload.Title}");
        Console.WriteLine($"body: {payload.Body}");
        Console.WriteLine($"priority: {payload.Priority}");
        Console.WriteLine($"action buttons: {payload.ActionButtons?.Count ?? 0}");
        payload.Title = "Re: " + payload.Title;
        Console.WriteLine($"toJSONObject: {payload.ToJSONObject()}");
    }
}
