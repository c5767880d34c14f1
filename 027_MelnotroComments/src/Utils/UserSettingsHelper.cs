/*
 * Converts user settings between name/value DTOs and the UserSettings model. Create builds a DTO
 * for a known setting name, packing "UserFrom" as JSON and passing the rest through as text.
 * ApplyUserSettings copies DTO values back into the model. Then, if the lightweight tasks feature
 * is available and the migration flag is not set, it derives SelectedUsers from the older UserFrom
 * filter and sets the flag. Migration runs after the loop, so it sees the UserFrom loaded from the
 * DTOs whatever their order.
 */
using System.Collections.Generic;
using Melnotro.Comments.Contracts.Model;
using Melnotro.Comments.DataProvider.Serialization.JSONs.UserSetting;
using Newtonsoft.Json;

namespace Melnotro.Comments.Utils
{
  internal static class UserSettingsHelper
  {
    public static UserSetting Create(string settingName, string settingValue)
    {
      var userSetting = new UserSetting { Name = settingName };

      switch (settingName)
      {
        case "UserFrom":
          // The value is expected as "id:userId"; "from:42" gives Id "from" and UserId "42". Parts
          // after the second are ignored, and a value without a colon throws
          // IndexOutOfRangeException.
          var userValue = settingValue.Split(':');
          var userValueUserFromStructure = new JSONUserSettingValueUserFrom
          {
            Id = userValue[0],
            UserId = userValue[1],
          };
          userSetting.Value =
            JsonConvert.SerializeObject(userValueUserFromStructure);
          break;
        case "MigratedToSelectedUsersSetting":
        case "SelectedUsers":
        case "FilterEnabled":
        case "NotificationType":
        case "UnresolvedOnly":
        case "CurrentDocumentOnly":
        case "ShowCommentsOnDocument":
        case "TasksOnly":
          userSetting.Value = settingValue;
          break;
        default:
          // Unknown setting names produce null rather than a setting with an unchecked value.
          return null;
      }

      return userSetting;
    }

    public static void ApplyUserSettings(UserSettings settings,
      IEnumerable<UserSetting> settingsDtos, string portalUserID,
      bool isLightWeightTasksFeatureAvailable)
    {
      // The flag stays true while every DTO is applied and during migration, and is cleared only
      // at the end.
      settings.SuppressRaiseEvent = true;

      foreach (var userSettingsDto in settingsDtos)
      {
        switch (userSettingsDto.Name)
        {
          case "MigratedToSelectedUsersSetting":
            // Only the exact text "1" counts as migrated; anything else, including null, reads as
            // false.
            settings.MigratedToSelectedUsersSetting =
              userSettingsDto.Value == "1";
            break;
          case "SelectedUsers":
            // A null or empty value keeps the current SelectedUsers; "a|b" becomes two user IDs.
            if (string.IsNullOrEmpty(userSettingsDto.Value))
            {
              break;
            }

            settings.SelectedUsers =
              userSettingsDto.Value.Split("|".ToCharArray());
            break;
          case "UserFrom":
            var userSettingsValue = JsonConvert
              .DeserializeObject<JSONUserSettingValueUserFrom>(
                userSettingsDto.Value);
            // Enum.TryParse accepts a member name or a number, with case significant; anything
            // unparsable falls back to all.
            settings.UserFrom = System.Enum.TryParse(userSettingsValue.Id,
              out UsersFilter usersFilter)
              ? usersFilter
              : UsersFilter.all;
            settings.UserFromID = userSettingsValue.UserId;
            break;
          case "ShowCommentsOnDocument":
            // Any value other than "0", including null, turns this on, whereas CurrentDocumentOnly
            // below needs exactly "1", so the two settings default in opposite directions.
            settings.ShowCommentsOnDocument = userSettingsDto.Value != "0";
            break;
          case "UnresolvedOnly":
            settings.UnresolvedOnly = userSettingsDto.Value != "0";
            break;
          case "CurrentDocumentOnly":
            settings.CurrentDocumentOnly = userSettingsDto.Value == "1";
            break;
          case "NotificationType":
            settings.NotificationFrom = System.Enum.TryParse(userSettingsDto.Value,
              out NotificationsFilter notificationsFilter)
              ? notificationsFilter
              : NotificationsFilter.unread;
            break;
          case "FilterEnabled":
            settings.IsFilterEnabled = userSettingsDto.Value != "0";
            break;
          case "TasksOnly":
            settings.ProviderFrom = System.Enum.TryParse(userSettingsDto.Value,
              out ProvidersFilter providersFilter)
              ? providersFilter
              : ProvidersFilter.all;
            break;
        }
      }

      // Example: UserFrom my becomes SelectedUsers holding only the portal user ID, and from uses
      // UserFromID. The flag is set even when UserFrom matches none of the cases, so this runs at
      // most once per stored setting set.
      if (!settings.MigratedToSelectedUsersSetting &&
          isLightWeightTasksFeatureAvailable)
      {
        switch (settings.UserFrom)
        {
          case UsersFilter.all:
            settings.SelectedUsers = new string[0];
            break;
          case UsersFilter.my:
            settings.SelectedUsers = new[] { portalUserID };
            break;
          case UsersFilter.from:
            settings.SelectedUsers = new[] { settings.UserFromID };
            break;
        }

        settings.MigratedToSelectedUsersSetting = true;
      }

      settings.SuppressRaiseEvent = false;
    }
  }
}
