/*
 * Abstract snapshot of a system design document's handle and identifier, filled in by a subclass
 * from a document interface. The constructor calls LoadDocumentData before any subclass
 * constructor body runs. Replicate builds a fresh instance from a null interface and then copies
 * the values over with Assign.
 */
using RT_Melnotro = Melnotro.Edp.Classes;
using Rt_SystemDesign.Interfaces;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal abstract class SystemDesignDocumentEntity
    {
        public bool Replicated { get; set; }
        public string Handle { get; set; }
        public string Identifier { get; set; }

        public SystemDesignDocumentEntity(object aDocumentIntf)
        {
            Replicated = false;
            LoadDocumentData(aDocumentIntf);
        }

        protected abstract SystemDesignDocumentEntity CreateInstance(object aDocumentIntf);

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
