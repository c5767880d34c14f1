using System;
using Melnotro.Infrastructure.Wpf;

namespace Melnotro.ExtensibleLibraries.Wpf
{
    /// <summary>A library with a user interface: its entities, and a dialog that picks one of a type.</summary>
    public interface IEntityLibraryUIProvider
    {
        IEntityLibrary Library { get; }

        EntityReference? SelectEntityDialog(Guid typeId, IUIService uiservice);
    }
}
