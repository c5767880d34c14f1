/*
 * Resolves a module's source to an absolute path by delegating to ExternalDataConsumerHelper. The
 * one-argument overload uses the module's document file name as the base path, so the module needs
 * a Document.
 */
using Melnotro.Designer.SystemDesign.ExternalData.Helpers;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using Melnotro.Edp.Classes.FileDataSource;
using RT_Core.ECO.ExternalSource;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Helpers
{
    internal static class ModuleHelper
    {
        internal static string GetSourceAsAbsolutePath(this Module module, string basePath)
        {
            return ExternalDataConsumerHelper.GetSourceAsAbsolutePath(module, basePath);
        }

        internal static string GetSourceAsAbsolutePath(this Module module)
        {
            return module.GetSourceAsAbsolutePath(module.Document.FileName);
        }
    }
}
