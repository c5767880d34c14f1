namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours.Messages
{
    /// <summary>
    /// Describes the reason of <see cref="ContainerGroupsMessage"/>. 
    /// </summary>
    public enum GroupHostMessageType
    {
        /// <summary>
        /// Called when group has been added to host.
        /// </summary>
        GroupAdded,

        /// <summary>
        /// Called when group has been removed from host.
        /// </summary>
        GroupRemoved,

        /// <summary>
        /// Called when group has been changed.
        /// </summary>
        GroupChanged
    }
}
