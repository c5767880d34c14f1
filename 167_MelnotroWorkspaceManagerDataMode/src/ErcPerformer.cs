/*
 * Abstract base for electrical rule checkers bound to one source document: running is allowed by
 * default, and subclasses implement RunErc.
 */
using EDP;
using EDP.WEDIF;
using Melnotro.WorkspaceManager.DataModel;

namespace Melnotro.WorkspaceManager.DataModel;

internal abstract class ErcPerformer : WS_Interfaces.IErcPerformer
{
    private SourceDocument fDocument;

    public ErcPerformer(SourceDocument aDocument)
    {
        fDocument = aDocument;
    }

    public SourceDocument Document
    {
        get
        {
            return fDocument;
        }
    }

    public virtual bool GetCanRunErc()
    {
        return true;
    }

    public abstract void RunErc();
}
