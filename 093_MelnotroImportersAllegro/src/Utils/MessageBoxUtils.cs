/*
 * Shows a message box with a clickable link. The format is split around the placeholder, urlText
 * (or the URL when null) goes between the two halves, and a click opens the URL through the shell.
 */
using System;
using System.Diagnostics;
using System.Windows;

namespace Melnotro.Importers.Allegro.Utils
{
    internal static class MessageBoxUtils
    {
        public static string UrlPlaceholder = "{0}";

        public static MessageBoxResult ShowUrlMessage(string messageFormat, string url, string caption,
            MessageBoxButton button, MessageBoxImage icon, string urlText = null)
        {
            urlText ??= url;
            // Only the first "{0}" is used, and a format without it gives -1, so the slice throws.
            var indexPlaceholder = messageFormat.IndexOf(UrlPlaceholder);
            var first = messageFormat[..indexPlaceholder];
            var second = messageFormat[(indexPlaceholder + UrlPlaceholder.Length)..];

            return Melnotro.Controls.Wpf.MessageBox.Show(
                first,
                urlText,
                second,
                () => { NavigateUrl(url); },
                caption,
                button, icon);
        }

        private static void NavigateUrl(string url)
        {
            // UseShellExecute lets the operating system open the URL with its default handler.
            var ps = new ProcessStartInfo(url)
            {
                UseShellExecute = true
            };
            Process.Start(ps);
        }
    }
}
