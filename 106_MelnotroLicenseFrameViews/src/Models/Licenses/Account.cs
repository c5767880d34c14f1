/*
 * Plain data holder for an account's display details: a profile picture path with a fallback
 * image, the user name, initials, company and an admin flag.
 */
using System;
using System.Windows.Media;

using Melnotro.Controls.Wpf;

namespace Melnotro.License.FrameViews.Models.Licenses
{
    public class Account
    {
        public String ProfilePicturePath { get; set; }

        public ImageSource DefaultProfilePictureSource { get; set; }

        public String UserName { get; set; }

        public String UserInitials { get; set; }

        public String Company { get; set; }

        public Boolean IsAdmin { get; set; }
    }
}
