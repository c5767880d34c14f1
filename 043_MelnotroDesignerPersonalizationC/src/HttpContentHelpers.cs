/*
 * Serializes any data-contract object into an in-memory JSON request body with an application/json
 * content type.
 */
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.Serialization.Json;

namespace Melnotro.Designer.Personalization.Client
{
    internal static class HttpContentHelpers
    {
        public static HttpContent Create<T>(T content)
        {
            var serializer = new DataContractJsonSerializer(typeof(T));
            Stream stream = new MemoryStream();

            serializer.WriteObject(stream, content);
            // Rewinds after writing so the content is read from the start; otherwise the body
            // would be empty.
            stream.Seek(0, SeekOrigin.Begin);
            
            return new StreamContent(stream) {Headers = {ContentType = new MediaTypeHeaderValue("application/json")}};
        }
    }
}
