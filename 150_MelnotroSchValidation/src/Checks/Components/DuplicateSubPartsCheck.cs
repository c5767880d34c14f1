/*
 * Reports sub parts of multi-part components that repeat the same part id within one component.
 * Visit records the first part seen per component key and part id, and later matches are collected
 * per component key. Finish emits one eDuplicateSubParts violation per key with its collected
 * parts.
 */
using System;
using System.Collections.Generic;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.Validation.CheckEngine;
using Melnotro.Sch.Validation.Violations.Components;
using JetBrains.Annotations;
using RT_Workspace;

namespace Melnotro.Sch.Validation.Checks.Components
{
    public class DuplicateSubPartsCheck : ProjectViolationCheck
    {
        [NotNull] [ItemNotNull]
        private readonly Dictionary<string, List<Part>> components = new Dictionary<string, List<Part>>();

        [NotNull] [ItemNotNull]
        private readonly Dictionary<(string designator, int partId), Part> visitedComponents = new Dictionary<(string designator, int partId), Part>();

        public DuplicateSubPartsCheck() : base(TErrorKind.eDuplicateSubParts)
        {
        }

        public override void Visit(IPartInfo partInfo)
        {
            if (partInfo.IsAlternatePart)
            {
                return;
            }

            // Only MultiPartInfo components are examined; single parts produce nothing.
            if (partInfo is MultiPartInfo multiPartInfo)
            {
                foreach (var subInfo in multiPartInfo.GetSubParts())
                {
                    Visit(subInfo.Part, subInfo.FullDesignatorInfo.ComponentPhysicalDesignator);
                }
            }
        }

        private void Visit(Part part, string designator)
        {
            // Designator and design item id joined by "|" and lowercased, e.g. "u1|abc", so case
            // differences do not split one component.
            string componentKey = (designator + "|" + part.SchData.GetDesignItemId()).ToLower();

            var partKey = (componentKey, part.CurrentPartId);

            if (visitedComponents.TryGetValue(partKey, out Part existingPart))
            {
                if (components.TryGetValue(componentKey, out List<Part> duplicateSubParts))
                {
                    duplicateSubParts.Add(part);

                    // The first recorded part is added once, so a third copy of the same part id
                    // adds only itself; a different repeated part id under the same key joins the
                    // same list with its own first part.
                    if (!duplicateSubParts.Contains(existingPart))
                    {
                        duplicateSubParts.Add(existingPart);
                    }
                }
                else
                {
                    components.Add(componentKey, new List<Part> { existingPart, part });
                }
            }
            else
            {
                visitedComponents.Add(partKey, part);
            }
        }

        public override void Finish()
        {
            foreach (var duplicateSubParts in components.Values)
            {
                AddViolation(new DuplicateSubParts(TErrorKind.eDuplicateSubParts, duplicateSubParts), GetNoErcInfoAll(duplicateSubParts));
            }
        }
    }
}
