// Stand-in for LitJson, not served here: the reading and writing that the leaderboard calls, handed on to System.Text.Json.
using System.Collections;
using System.IO;
using System.Text;
using System.Text.Json;

namespace LitJson
{
    public class JsonData : IEnumerable
    {
        readonly JsonElement element;

        internal JsonData(JsonElement element)
        {
            this.element = element;
        }

        public JsonData this[string name] => new JsonData(element.GetProperty(name));

        public IEnumerator GetEnumerator()
        {
            foreach (var item in element.EnumerateArray()) yield return new JsonData(item);
        }

        public override string ToString() => element.ValueKind == JsonValueKind.String ? element.GetString() : element.GetRawText();

        /// <summary>
        /// A value that is not a number throws InvalidOperationException here, where LitJson throws
        /// InvalidCastException.
        /// </summary>
        public static explicit operator int(JsonData data) => data.element.GetInt32();
    }

    public static class JsonMapper
    {
        public static JsonData ToObject(string json) => new JsonData(JsonDocument.Parse(json).RootElement);
    }

    public class JsonWriter
    {
        readonly StringBuilder builder;
        readonly MemoryStream stream = new MemoryStream();
        Utf8JsonWriter writer;
        public bool PrettyPrint;

        public JsonWriter(StringBuilder builder)
        {
            this.builder = builder;
        }

        Utf8JsonWriter W => writer ??= new Utf8JsonWriter(stream, new JsonWriterOptions { Indented = PrettyPrint });

        public void WriteArrayStart() => W.WriteStartArray();
        public void WriteArrayEnd() { W.WriteEndArray(); Flush(); }
        public void WriteObjectStart() => W.WriteStartObject();
        public void WriteObjectEnd() { W.WriteEndObject(); Flush(); }
        public void WritePropertyName(string name) => W.WritePropertyName(name);
        public void Write(string value) => W.WriteStringValue(value);
        public void Write(int value) => W.WriteNumberValue(value);

        // What is written reaches the StringBuilder once the outermost array or object is closed.
        void Flush()
        {
            if (W.CurrentDepth > 0) return;
            W.Flush();
            builder.Append(Encoding.UTF8.GetString(stream.ToArray()));
            stream.SetLength(0);
        }
    }
}
