using Newtonsoft.Json;

namespace JTAGMaps.Source_Code
{
    public static class ObjectExtensions
    {
        /// <summary>A copy of the object made through its JSON form.</summary>
        public static T CloneJson<T>(this T source)
        {
            return source == null ? default : JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(source));
        }
    }
}
