/*
 * Represents an EDIF netlist source document. Compile has ReaderEDIF parse the netlist into a
 * hierarchy of EDIF items and then assigns owner nets hierarchically. Elaborate runs a fixed
 * sequence of base builders over the nets, buses, ports, connectors, net labels and components.
 * GatherUniqueIDs contributes no ids.
 */
using RT_Workspace;

namespace Melnotro.WorkspaceManager.DataModel
{
    using DataModelInterfaces;
    using INIFileParser;
    using SCHDOC_BINDING;
    using WorkspaceModel;
    using Melnotro.Edp.Classes;
    using RT_Lib;

    internal class DocumentEDIF : SourceDocument
    {
        public DocumentEDIF(Connective aOwnerProject, string aFullPath) : base(aOwnerProject, aFullPath)
        {
            this.ObjectKind = RT_Workspace.TWorkspaceObjectId.eIdDocumentCylelorNetlist;
        }

        public DocumentEDIF(Connective aSourceDocument, Connective aSource) : base(aSourceDocument, aSource)
        {
        }

        #region Overriden methods
        public override SourceDocument Replicate()
        {
            return new DocumentEDIF(this.Project, FullPath);
        }

        public override void Compile()
        {
            // Read the contents of the netlist into a hierarchy
            // of EDIF items.
            ReaderEDIF reader = new ReaderEDIF(this);
            // The reader is given this document, and it runs before owner nets are set.
            reader.Run();

            // Owner nets are assigned only after the reader has created the net items.
            SetOwnerNetsForNetItems_Hierarchical();
        }

        public override void Elaborate(TCompileMode aCompileMode = TCompileMode.eCompile_All)
        {
            // The steps run in this fixed order whatever aCompileMode asks for.
            BuildNetItemLists();
            FillBusPrefixList(this.Nets);
            BuildCalculateBusFields();

            BuildSheetPortAndCrossConnectorLists();
            BuildBusObjects();
            RemoveTemporaryConnectors();
            RemoveUnconnectedNetLabels();
            BuildComponentObjects();
        }

        /// <summary>
        /// The empty override leaves iDs unchanged.
        /// </summary>
        public override void GatherUniqueIDs(DXP.TStrings iDs)
        {
        }
        #endregion
    }
}
