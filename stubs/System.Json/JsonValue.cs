// Stand-in for the System.Json package: JsonValue.Load is handed on to System.Text.Json, and
// ToString gives the JSON text back.
using System.IO;
using System.Text.Json;

namespace System.Json
{
    public class JsonValue
    {
        readonly string text;

        JsonValue(string text) { this.text = text; }

        public static JsonValue Load(Stream stream)
        {
            using (var document = JsonDocument.Parse(stream))
                return new JsonValue(document.RootElement.GetRawText());
        }

        public override string ToString() => text;
    }
}
