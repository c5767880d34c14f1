using System;
using Melnotro.Dm.Services;
using Melnotro.WorkspaceManager.Core.Services;
using Melnotro.Edp.Utilities;
using Melnotro.Edp.Scripting;
using Melnotro.WorkspaceManager.DataModel;

namespace Melnotro.WorkspaceManager.DataModel
{
    /**
     * Subcircuit Class
     */
    internal class DocumentAdvSimSubckt : SourceDocument
    {
        public DocumentAdvSimSubckt(Connective aOwnerProject, string aFullPath)
            : base(aOwnerProject, aFullPath)
        {
            // Only the path constructor sets ObjectKind; the copy constructor leaves it to the
            // base.
            ObjectKind = (RT_Workspace.TWorkspaceObjectId)(RT_Workspace.TWorkspaceObjectId.eIdDocumentAdvSimSubCircuit);


        }

        public DocumentAdvSimSubckt(Connective aSourceDocument, Connective aSource) : base(aSourceDocument, aSource)
        {

        }

        public override String ModelKind()
        {
            return "SIM";
        }

        public override void Compile()
        {
            // Subcircuit-only mode; the model document runs the same reader in models-only mode.
            ReaderAdvSimLib reader = new ReaderAdvSimLib(this, ReaderAdvSimLib.RunMode.eSubcktsOnly);
            reader.Run();
        }
        //for embedded documents, unlike regular SIM files, we specified the subcircuit  
        //details, so we don't need Manipulate (pulling values from other doc names etc)
        public override void Elaborate(RT_Workspace.TCompileMode aCompileMode = RT_Workspace.TCompileMode.eCompile_Smart)
        {
            // Net item lists first, then component objects, with no Manipulate step.
            BuildNetItemLists();
            BuildComponentObjects();
        }


    }
}
