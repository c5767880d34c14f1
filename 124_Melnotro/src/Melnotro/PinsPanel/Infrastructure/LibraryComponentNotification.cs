/*
 * Notification that carries a library component definition under a fixed type string, with one of
 * two codes: pin mapping modified, or a save of the component's file requested.
 */
using DXP;
using Rt_ComponentLibrary;

namespace Melnotro.PinsPanel.Infrastructure
{
    public class LibraryComponentNotification : BaseNotification
    {
        public const string LibraryComponentNotificationType = "melnotro.dxp.libcomponent";

        public const int ComponentPinMappingModified = 601;
        public const int ComponentFileSaveRequested = 602;

        public LibraryComponentNotification(int notificationCode, IComponentDefinition componentDefinition)
            : base(LibraryComponentNotificationType, notificationCode, componentDefinition)
        {
        }
    }
}
