/*
 * SIM model document. Compiling runs the AdvSim library reader limited to models. Elaboration only
 * builds the net item lists and then the component objects, with no manipulation step.
 */
using System;
using Melnotro.Dm.Services;
using Melnotro.WorkspaceManager.Core.Services;
using Melnotro.Dm.ProjectManagement;
using Melnotro.Dm.RuntimeInterfaces;
using Melnotro.Edp.Utilities;
using Melnotro.Edp.Scripting;
using Melnotro.WorkspaceManager.DataModelBase;
using Melnotro.WorkspaceManager.DataModelBase.SchSvsPcb;
using Melnotro.WorkspaceManager.DataModel.SchCompilation;
using Melnotro.WorkspaceManager.Workspaces;
using Melnotro.WorkspaceManagerCore;

namespace Melnotro.WorkspaceManager.DataModel
{
    /**
     * Adv Sim Model Class
     */
    internal class DocumentAdvSimModel : SourceDocument
    {

        public DocumentAdvSimModel(Connective aOwnerProject, string aFullPath)
            : base(aOwnerProject, aFullPath)
        {
            // Only the path-based constructor sets the object kind; the two-document constructor
            // leaves it to the base.
            ObjectKind = (RT_Workspace.TWorkspaceObjectId)(RT_Workspace.TWorkspaceObjectId.eIdDocumentAdvSimModel);
        }

        public DocumentAdvSimModel(Connective aSourceDocument, Connective aSource)
            : base(aSourceDocument, aSource)
        {

        }

        public override String ModelKind()
        {
            return "SIM";
        }
        public override void Compile()
        {
            // eModelsOnly restricts the reader to model definitions; the subcircuit document uses
            // eSubcktsOnly on the same reader.
            ReaderAdvSimLib reader = new ReaderAdvSimLib(this, ReaderAdvSimLib.RunMode.eModelsOnly);
            reader.Run();
        }
        //for embedded documents, unlike regular SIM files, we specified the subcircuit  
        //details, so we don't need Manipulate (pulling values from other doc names etc)
        public override void Elaborate(RT_Workspace.TCompileMode aCompileMode = RT_Workspace.TCompileMode.eCompile_Smart)
        {
            // Net item lists are built before component objects.
            BuildNetItemLists();
            BuildComponentObjects();
        }

    }
}
