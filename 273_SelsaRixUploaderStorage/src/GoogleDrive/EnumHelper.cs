/*
 * Returns the text of the EnumMember attribute on an EGoogleMimeType value, or the value's own
 * name when no such attribute is present. Drive requests use it to get the folder mime type
 * string.
 */
using System.Linq;
using System.Runtime.Serialization;

namespace SelsaRix.UploaderStorage.GoogleDrive
{
    public static class EnumHelper
    {
        public static string GetValue(this EGoogleMimeType instance)
        {
            var attributes = instance.GetType()
                    .GetField(instance.ToString())
                    .GetCustomAttributes(typeof(EnumMemberAttribute), false)
                as EnumMemberAttribute[];

            if (attributes != null && 0 < attributes.Count())
            {
                return attributes[0].Value;
            }
            return instance.ToString();
        }
    }
}
