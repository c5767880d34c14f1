/*
 * Classifies an object by the kind of document that owns it, sheet-kind or library-kind, using
 * DocumentUtils object-id checks. Both return false when the object has no owner document.
 */
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.Objects;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects.Extensions
{
    public static class SchBasicContainerExtensions
    {
        public static bool IsInSheet(this IBasicContainer basicContainer)
        {
            var document = basicContainer.GetOwnerDocumentExt();
            return document != null && DocumentUtils.IsDocumentObjectId(document.GetState_ObjectId());
        }

        public static bool IsInLibrary(this IBasicContainer basicContainer)
        {
            var document = basicContainer.GetOwnerDocumentExt();
            return document != null && DocumentUtils.IsLibraryObjectId(document.GetState_ObjectId());
        }

    }
}
