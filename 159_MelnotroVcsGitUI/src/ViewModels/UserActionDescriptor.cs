/*
 * Builds, once in the static constructor, a fixed list that pairs each UserAction with its display
 * text for binding to selection lists.
 */
using System.Collections.Generic;
using System.Windows.Data;
using Melnotro.Controls.Wpf.Converters;
using Melnotro.Vcs.Git.Contracts.Models;

namespace Melnotro.Vcs.Git.UI.ViewModels
{
    /// <summary>
    ///   Describes UserAction for display in user interface.
    /// </summary>
    public class UserActionDescriptor
    {
        static UserActionDescriptor()
        {
            IValueConverter converter = new EnumDescriptionConverter();
            // The order is None, KeepLocal, PreferRepository. None shows empty text, and the other
            // two take their text from EnumDescriptionConverter, called with null target type,
            // parameter and culture. A non-string result becomes null through the as cast.
            Descriptors = new List<UserActionDescriptor>
            {
                new UserActionDescriptor(UserAction.None, string.Empty),
                new UserActionDescriptor(UserAction.KeepLocal,
                    converter.Convert(UserAction.KeepLocal, null, null, null) as string),
                new UserActionDescriptor(UserAction.PreferRepository,
                    converter.Convert(UserAction.PreferRepository, null, null, null) as string)
            };
        }

        /// <summary>
        ///   Describes <see cref="UserAction" /> for display in user interface.
        /// </summary>
        /// <param name="keepLocal">Resolved action</param>
        /// <param name="description">Action description.</param>
        public UserActionDescriptor(UserAction keepLocal, string description)
        {
            // The keepLocal parameter receives any action value, None included, as the static list
            // shows.
            Action = keepLocal;
            Description = description;
        }

        public static List<UserActionDescriptor> Descriptors { get; }

        public UserAction Action { get; }
        public string Description { get; }
    }
}
