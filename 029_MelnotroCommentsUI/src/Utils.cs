using System.Net;
using System.Net.Http;
using Melnotro.Comments.Contracts.Model;

namespace Melnotro.Comments.UI
{
    /// <summary>
    /// The comments UI's small shared rules: a user's display name, how long ago something happened,
    /// the middle of two coordinates, and which server errors a view model swallows.
    /// </summary>
    public static class Utils
    {
        /// <summary>The middle of two coordinates, rounded toward the first.</summary>
        public static int MidPoint(int a, int b) => a + (b - a) / 2;

        /// <summary>
        /// The display name, else first and last name, else the user name, else the e-mail address;
        /// empty for no user.
        /// </summary>
        public static string GetUserNameDisplayString(UserProfileInfo userInfo)
        {
            if (userInfo == null)
                return string.Empty;
            if (!string.IsNullOrWhiteSpace(userInfo.DisplayName))
                return userInfo.DisplayName;
            string fullName = $"{userInfo.FirstName} {userInfo.LastName}".Trim();
            if (fullName.Length > 0)
                return fullName;
            return !string.IsNullOrWhiteSpace(userInfo.UserName) ? userInfo.UserName : userInfo.EmailAddress ?? string.Empty;
        }

        /// <summary>
        /// How long ago the time was, in the largest whole unit: "just now" under a minute, then
        /// minutes, hours and days ("5 minutes ago", "1 day ago"), and the date itself after a week.
        /// </summary>
        public static string CalculateDateTimeNowDeltaText(DateTime dateTime) => CalculateDeltaText(dateTime, DateTime.Now);

        internal static string CalculateDeltaText(DateTime dateTime, DateTime now)
        {
            var delta = now - dateTime;
            if (delta < TimeSpan.FromMinutes(1))
                return "just now";
            if (delta < TimeSpan.FromHours(1))
                return Ago((int)delta.TotalMinutes, "minute");
            if (delta < TimeSpan.FromDays(1))
                return Ago((int)delta.TotalHours, "hour");
            if (delta < TimeSpan.FromDays(7))
                return Ago((int)delta.TotalDays, "day");
            return dateTime.ToString("d");
        }

        private static string Ago(int count, string unit) => $"{count} {unit}{(count == 1 ? string.Empty : "s")} ago";

        /// <summary>
        /// Whether an exception of a server call is one the UI goes on after (the call failed on the
        /// network or the server answered with an error); others are left to propagate.
        /// </summary>
        public static bool HandleServerError(Exception exception) =>
            exception is HttpRequestException or WebException or TaskCanceledException
            || exception is AggregateException aggregate && aggregate.InnerExceptions.All(HandleServerError);
    }
}
