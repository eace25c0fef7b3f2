using System.IO;
using Newtonsoft.Json;
using RestSharp;
using RestSharp.Deserializers;
using RestSharp.Serializers;

namespace Network.ServiceClients.Base
{
    public class NewtonsoftJsonSerializer : ISerializer, IDeserializer
    {
        private readonly JsonSerializer _serializer;

        public NewtonsoftJsonSerializer(JsonSerializer serializer) {
            _serializer = serializer;
        }

        /// <summary>
        /// Each access builds a new serializer; null properties are left out of the JSON instead of
        /// written as null.
        /// </summary>
        public static NewtonsoftJsonSerializer Default => new NewtonsoftJsonSerializer(new JsonSerializer
        {
            NullValueHandling = NullValueHandling.Ignore
        });

        /// <summary>
        /// The setter discards its value, so the content type always stays JSON.
        /// </summary>
        public string ContentType
        {
            get => "application/json";
            set { }
        }

        public string DateFormat { get; set; }
        public string Namespace { get; set; }
        public string RootElement { get; set; }

        /// <summary>
        /// The writer is flushed and disposed before the string is returned only through the using
        /// blocks; the text is read while both are still open.
        /// </summary>
        public string Serialize(object obj) {
            using(var stringWriter = new StringWriter())
            using(var jsonTextWriter = new JsonTextWriter(stringWriter)) {
                _serializer.Serialize(jsonTextWriter, obj);

                return stringWriter.ToString();
            }
        }

        /// <summary>
        /// Reads the whole response body as JSON into T.
        /// </summary>
        public T Deserialize<T>(IRestResponse response) {
            using(var stringReader = new StringReader(response.Content))
            using(var jsonTextReader = new JsonTextReader(stringReader))
                return _serializer.Deserialize<T>(jsonTextReader);
        }
    }
}
