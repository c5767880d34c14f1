namespace Melnotro.Comments.UI.Models
{
    /// <summary>
    /// Define the modes in which a user icon can be rendered.
    /// </summary>
    public enum UserIconMode
    {
        /// <summary>
        /// Display the user with their avatar if the user has a valid
        /// avatar to use, or display something else otherwise.
        /// </summary>
        Default,

        /// <summary>
        /// Display the avatar image.
        /// </summary>
        Avatar,

        /// <summary>
        /// Render something that represents the user, e.g. a circle
        /// with the initials within.
        /// </summary>
        Initials,

        /// <summary>
        /// Render the icon for an unknown and anonymous user.
        /// Use this to explicitly request that the rendered image
        /// does not represent anything that could be remotely related
        /// to the user, such as the initials or the avatar.
        /// </summary>
        Anonymous,
    }
}
