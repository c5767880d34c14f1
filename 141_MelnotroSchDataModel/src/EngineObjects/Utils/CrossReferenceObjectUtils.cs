using Melnotro.Sch.Base.Cache;
using Melnotro.Sch.Base.Utils;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils
{
    /// <summary>
    /// Looks up cross-reference details for sheet objects.
    /// </summary>
    public static class CrossReferenceObjectUtils
    {
        private static IProjectReference projectReference;

        public static string GetCrossRefObjectsInfo<T>(T crossReferenceObject)
            where T : IBasicContainer, ISchCrossReferenceObject
        {
            // Using IoCProvider.Resolve instead of Instance because this part (the inline assembly) is loaded
            // after the Instance is created. This means if we used Instance here, it would be null because
            // we did not regenerate the instance.
            if (projectReference == null) projectReference = IoCProvider.Resolve<IProjectReference>();

            // A missing owner document passes a null name to FindProject.
            var docName = crossReferenceObject.GetOwnerDocumentExt()?.GetState_DocumentName();
            var docId = projectReference.FindProject(docName);
            // If the lookup fails, the result is an empty string rather than null.
            if (!projectReference.TryGetCrossRefObjectsInfo(docId, crossReferenceObject.GetState_Handle(), out string crossRefObjectsInfo))
                crossRefObjectsInfo = string.Empty;

            return crossRefObjectsInfo;
        }
    }
}
