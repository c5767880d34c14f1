/*
 * Maps the JSON fields "id" and "userId" onto the Id and UserId properties.
 */
using Newtonsoft.Json;

namespace Melnotro.Comments.DataProvider.Serialization.JSONs.UserSetting
{
    public class JSONUserSettingValueUserFrom
    {
        [JsonProperty("id")] public string Id { get; set; }

        [JsonProperty("userId")] public string UserId { get; set; }
    }
}
