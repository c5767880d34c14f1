using System;
using System.Collections.Generic;
using Melnotro.Sch.Interfaces.Validation;
using RT_Workspace;

namespace Melnotro.Sch.Interfaces.Core
{
    /// <summary>
    /// Hears of a compiled project's model changes: the objects added, updated and removed in a
    /// version, or the flattened document and its violations.
    /// </summary>
    public interface IUDMModelChangeNotifier
    {
        void Notify(string projectPath, int version, List<IDMObject> added, List<IDMObject> updated, List<IntPtr> removed);

        void Notify(string projectPath, int version, IDocument flattenedDocument, IViolationsManager violationsManager);
    }
}
