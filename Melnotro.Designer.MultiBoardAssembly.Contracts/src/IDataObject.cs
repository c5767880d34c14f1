using System;

namespace Melnotro.Designer.MultiBoardAssembly.Contracts
{
    /// <summary>
    /// The data behind one item of the assembly tree: its name, its place in the tree (Id,
    /// ParentId), the document object it shows (SourceId) and its visible, locked and selected
    /// states.
    /// </summary>
    public interface IDataObject
    {
        string Name { get; set; }

        Guid Id { get; set; }

        Guid ParentId { get; set; }

        Guid SourceId { get; set; }

        bool IsVisible { get; set; }

        bool IsLocked { get; set; }

        bool IsSelected { get; set; }
    }

    /// <summary>
    /// A part (a board or another design) placed in the assembly.
    /// </summary>
    public interface IPartDataObject : IDataObject
    {
        string PartFileName { get; }

        string Designator { get; }

        string Title { get; }
    }

    /// <summary>
    /// An item that belongs to a part (its PCB base, its layers...).
    /// </summary>
    public interface IPartItemDataObject : IDataObject
    {
        IPartDataObject ParentPartData { get; }
    }

    /// <summary>
    /// A view the multi-board assembly shows (a panel or an options page): its owner reloads it
    /// from the document and releases it when it closes.
    /// </summary>
    public interface IView
    {
        void Reload();

        void Release();
    }
}
