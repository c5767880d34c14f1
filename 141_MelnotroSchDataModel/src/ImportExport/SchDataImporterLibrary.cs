using Melnotro.Sch.DataModel.ImportExport.EventHandlers;
using Melnotro.Sch.Interfaces.Objects;
using RT_SchDataModel;

namespace Melnotro.Sch.DataModel.ImportExport
{
    /// <summary>
    /// A specialized importer of schematic library containers to the in-memory data model object representation.
    /// </summary>
    /// <remarks>
    /// This class is meant to be subclassed for specific file types.
    /// </remarks>
    public abstract class SchDataImporterLibrary : SchDataImporterExporterBase
    {
        #region Imports and Parsing

        /// <summary>
        /// Conducts the creation and sorting of the SchDataObjects from a schematic library container.
        /// </summary>
        /// <param name="libraryReference">The name of the schematic lib component to import the objects from.</param>
        /// <returns>A component that has been parsed.</returns>
        public abstract ISchDataComponent Run(string libraryReference);

        #endregion // Imports and Parsing

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="SchDataImporterLibrary"/> class.
        /// </summary>
        /// <param name="document">Sch data document containing import objects.</param>
        /// <param name="fileName">Filename of the linked library.</param>
        /// <param name="serializer">Serializer to use for importing and exporting objects from and to data model.</param>
        /// <param name="eventHandler">A port to the melnotro core to report events through.</param>
        protected
        SchDataImporterLibrary(
            ISchDataDocument document,
            string fileName,
            ISchDataSerializer serializer,
            IDataModelEventHandler eventHandler)
            : base(document, fileName, serializer, eventHandler)
        { }

        #endregion // Constructor
    }
}
