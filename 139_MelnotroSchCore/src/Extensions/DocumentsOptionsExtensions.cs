/*
 * Splits a project's document entries into schematic and non-schematic ones by checking each path
 * with the supported-schematic test, and yields their unique ids, skipping empty ids. The iterator
 * is lazy, so GetAll and the path check run only while the result is enumerated, and run again on
 * each enumeration.
 */
using System.Collections.Generic;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Data.Project.Interfaces;
using Melnotro.Sch.Interfaces;
using JetBrains.Annotations;

namespace Melnotro.Sch.Core.Extensions
{
    public static class DocumentsOptionsExtensions
    {
        [LinqTunnel, MustUseReturnValue]
        public static IEnumerable<string> GetSchematicDocsUniqueIds(this IDocumentsOptions<IDocumentOptions> documentsOptions)
        {
            return documentsOptions.GetDocumentsUniqueIds(true);
        }    
        
        [LinqTunnel, MustUseReturnValue]
        public static IEnumerable<string> GetNonSchematicDocsUniqueIds([NotNull] this IDocumentsOptions<IDocumentOptions> documentsOptions)
        {
            return documentsOptions.GetDocumentsUniqueIds(false);
        }
        
        [LinqTunnel, MustUseReturnValue]
        private static IEnumerable<string> GetDocumentsUniqueIds([NotNull] this IDocumentsOptions<IDocumentOptions> documentsOptions, bool takeFromSchematicDocs)
        {
            foreach (var documentOption in documentsOptions.GetAll())
            {
                // The equality selects the side: with takeFromSchematicDocs true only supported
                // schematic paths pass, and with false only the others pass.
                if (documentOption.DocumentUniqueId.Length != 0
                    && takeFromSchematicDocs == FileExtensionsHelper.IsSupportedSchDocument(documentOption.DocumentFullPath))
                    yield return documentOption.DocumentUniqueId;
            }
        }
    }
}
