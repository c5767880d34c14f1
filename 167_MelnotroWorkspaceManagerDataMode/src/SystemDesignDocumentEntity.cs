using DXP = Melnotro.Dxp.Classes.Interfaces;
using EDP = Melnotro.Edp.Interfaces;
using RT_Workspace = Melnotro.Edp.Classes.Workspace;
using RT_UnifiedDataModel = Melnotro.Edp.Classes.UnifiedDataModel;
using RT_Sch = Melnotro.Edp.Classes.Schematic;
using RT_ClientServerInterface = Melnotro.Edp.Classes.ClientServerInterface;
using RT_MBA = Melnotro.Edp.Classes.MultipleBoards;
using RT_PCB = Melnotro.Edp.Classes.PCB;
using RT_SystemDesign = Melnotro.Edp.Classes.SystemDesign;
using RT_Melnotro = Melnotro.Edp.Classes;
using RT_ObjectState = Melnotro.Edp.Classes.ObjectState;
using RT_Variant = Melnotro.Edp.Classes.Variant;
using RT_Workflow = Melnotro.Edp.Classes.Workflow;
using WS_Interfaces = Melnotro.WorkspaceManager.Core.Interfaces;
using RT_Library = Melnotro.Edp.Classes.Library;
using RT_InterfaceListAdapter = Melnotro.Edp.Classes.InterfaceListAdapter;
using Rt_SystemDesign.Interfaces;

namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary>
    /// Base for a document record that keeps the unique ID in Handle and the file name or path in
    /// Identifier; subclasses pull both out of their own document interface type.
    /// </summary>
    internal abstract class SystemDesignDocumentEntity
    {
        public bool Replicated { get; set; }
        public string Handle { get; set; }
        public string Identifier { get; set; }

        /// <summary>
        /// LoadDocumentData is virtual and runs here, before any subclass constructor body, so
        /// overrides must not rely on subclass fields being set.
        /// </summary>
        public SystemDesignDocumentEntity(object aDocumentIntf)
        {
            Replicated = false;
            LoadDocumentData(aDocumentIntf);
        }

        protected abstract SystemDesignDocumentEntity CreateInstance(object aDocumentIntf);

        /// <summary>
        /// Builds an empty copy through CreateInstance(null), which leaves Handle and Identifier
        /// unset, then copies them from this instance; Replicated stays false on the copy.
        /// </summary>
        public virtual SystemDesignDocumentEntity Replicate()
        {
            SystemDesignDocumentEntity result = CreateInstance(null);
            result.Assign(this);
            return result;
        }

        public virtual void Assign(SystemDesignDocumentEntity aSource)
        {
            Handle = aSource.Handle;
            Identifier = aSource.Identifier;
        }
        protected abstract void LoadDocumentData(object aDocumentIntf);
    }
};
