/*
 * Represents a top-level library with exactly one child library; the tree shows it without
 * children. ChildModel exposes that child, and Single throws if there isn't exactly one.
 */
using LibraryMigrator.Contracts;
using System.Linq;

namespace LibraryMigrator.Server.ViewModels.AdvancedMigration.Sources
{
	/// <summary>
	/// Defines a viewmodel for a source library with a model that contains only 1 library. In the tree in the GUI, this library
	/// will seem to have no children.
	/// </summary>
	public class CollapsedSourceLibraryViewModel : SourceLibraryViewModel
    {
        internal Engine.Interfaces.ILibrary ChildModel => Model.ChildLibraryList.Single(); // only 1 child if this class is used

        /// <summary>
        /// Decides the model-library checks for collapsed nodes.
        /// </summary>
        public bool IsChildAModelLibrary => ChildModel.Kind == TLibraryKind.eModel;
    }
}
