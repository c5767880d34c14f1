/*
 * Gathers the designators of layout components, labels, connection points and coverings, plus
 * bundle names, grouped by owner document. After visiting, it reports one violation for each name
 * that two or more elements share within a document. Every Visit override feeds RegisterElement,
 * and Finish reads the accumulated map, so Finish must run after all visits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Har.Base.Design;
using Melnotro.Har.Base.Design.Interfaces;
using Melnotro.Har.LayoutDrawing.Design;
using Melnotro.Har.Validation.CheckEngine;
using Melnotro.Har.Validation.Violations.LayoutDrawing;
using Melnotro.Sch.Base.Collections;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Layer2Base.Validation;


namespace Melnotro.Har.Validation.Checks.LayoutDrawing
{
    public class DuplicateDesignatorCheck : HarnessLayoutDrawingViolationCheck
    {
        /// <summary>
        /// Keyed by owner document file path, so elements are only compared within one document.
        /// The same designator in two documents is never reported.
        /// </summary>
        private readonly Dictionary<string, MultiMapFast<string, CoreObject>> elementsWithDesignatorPerDocument =
            new Dictionary<string, MultiMapFast<string, CoreObject>>();

        public DuplicateDesignatorCheck() : base(RT_Workspace.TErrorKind.DuplicateDesignator)
        {
        }
        
        private void RegisterElement(string designator, CoreObject element)
        {
            string docFilePath = element.GetOwnerDocumentFilePath();
            if (!elementsWithDesignatorPerDocument.TryGetValue(docFilePath, out var multiMap))
            {
                // The OrdinalIgnoreCase comparer groups "J1" and "j1" under one key. The
                // assignment inside the argument both stores the new multimap and sets the local
                // used below.
                elementsWithDesignatorPerDocument.Add(docFilePath, multiMap 
                        = new MultiMapFast<string, CoreObject>(StringComparer.OrdinalIgnoreCase));
            }
            multiMap.Add(designator, element);
        }

        public override void Visit(HarnessLayoutComponent component)
        {
            RegisterElement(component.Designator, component);
        }

        public override void Visit(HarnessLayoutLabel layoutLabel)
        {
            RegisterElement(layoutLabel.Designator, layoutLabel);
        }        

        public override void Visit(HarnessConnectionPoint connectionPoint)
        {
            RegisterElement(connectionPoint.Designator, connectionPoint);
        }

        public override void Visit(HarnessBundle bundle)
        {
            // Bundles register by Name, not Designator. A bundle named like a component's
            // designator in the same document therefore counts as a duplicate.
            RegisterElement(bundle.Name, bundle);
        }

        public override void Visit(HarnessLayoutCovering layoutCovering)
        {
            RegisterElement(layoutCovering.Designator, layoutCovering);
        }

        public override void Finish()
        {
            foreach (var multimap in elementsWithDesignatorPerDocument)
            {
                string docPath = multimap.Key;
                var elementsWithDesignator = multimap.Value;
                foreach (string designator in elementsWithDesignator.Keys)
                {
                    var elementsWithAnDesignator = elementsWithDesignator[designator].ToList();
                    if (elementsWithAnDesignator.Count <= 1)
                    {
                        continue;
                    }
                    // Group members can differ in case, for example "j1" and "J1". Sorting their
                    // designators alphanumerically and taking the first picks the displayed text
                    // regardless of visit order. If no member implements IDesignatorOwner, the
                    // multimap key is used.
                    string designatorText = elementsWithAnDesignator.OfType<IDesignatorOwner>()
                        .Select(o => o.Designator).OrderBy(d => d, AlphaNumericComparatorFast.Instance)
                        .FirstOrDefault() 
                        ?? designator;
                    AddViolation(new DuplicateDesignator(designatorText, elementsWithAnDesignator, docPath));
                }
            }
        }
    }
}
