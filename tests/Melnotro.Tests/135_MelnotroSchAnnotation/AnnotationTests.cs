/*
 * Builds a real annotator through its factory and feeds it one sheet whose parts are HostObject
 * stubs. Every designator the annotator writes goes straight back into the test's Part records, so
 * the assertions read results from the array the test passed in. All parts share one zone, so only
 * designator prefixes, existing numbers and x order decide the outcome.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DMObjectInteraction.Interfaces;
using Melnotro.Tests.GalroZo;
using RT_Annotation;
using RT_Workspace;
using Xunit;

namespace Melnotro.Tests.SchAnnotation
{
    /// <summary>
    /// The schematic annotation (135) as the workspace manager starts it: the AnnotatorFactory it
    /// creates by name from Melnotro.Sch.Annotation.dll, a sheet list and an annotator over a sheet
    /// whose parts the host hands in.
    /// </summary>
    public class AnnotationTests
    {
        // Sheet coordinates in the data model's units: 100000 a DXP unit.
        private const int Dxp = 100000;

        /// <summary>
        /// Shared with the stubs: Designator is both what the annotator reads and where it writes.
        /// </summary>
        private sealed class Part
        {
            public string Designator;
            public int X;
        }

        /// <summary>
        /// Creates the factory by reflection from its type name. It then wires a document, sheet
        /// options, project and options from HostObject stubs, whose members answer through the
        /// lambdas stored under their names.
        /// </summary>
        private static IAnnotator Annotator(params Part[] parts)
        {
            var factoryType = typeof(Melnotro.Sch.Annotation.AnnotatorFactory).Assembly.GetType("Melnotro.Sch.Annotation.AnnotatorFactory");
            var factory = (IAnnotatorFactory)Activator.CreateInstance(factoryType);

            // One zone on a sheet wider than the parts: every part is in band 0.
            var helper = HostObject.Of<IDMObjectHelper>(new Dictionary<string, Func<object[], object>>());
            // Old and new designator both read the current Part value, and SetNewDesignator
            // overwrites it, so later reads see the new value; every component has one part, with
            // part id 1.
            var dmParts = parts.Select(p => HostObject.Of<IPart>(new Dictionary<string, Func<object[], object>>
            {
                ["DM_LocationX"] = a => p.X,
                ["DM_DesignatorLocationX"] = a => p.X,
                ["DM_MaxPartCount"] = a => 1,
                ["GetOldDesignator"] = a => p.Designator,
                ["GetNewDesignator"] = a => p.Designator,
                ["SetNewDesignator"] = a => { p.Designator = (string)a[0]; return null; },
                ["GetNewPartId"] = a => 1,
            }, typeof(IDDMAnnotationObject))).ToList();
            // DM_Parts is read by index, bounded by DM_PartCount; the sheet spans 1000 DXP units
            // while the parts sit between 100 and 400.
            var document = HostObject.Of<IDocument>(new Dictionary<string, Func<object[], object>>
            {
                ["DM_PartCount"] = a => dmParts.Count,
                ["DM_Parts"] = a => dmParts[(int)a[0]],
                ["DM_SheetSizeX"] = a => 1000 * Dxp,
                ["DM_SheetSizey"] = a => 1000 * Dxp,
                ["DM_FileName"] = a => "Sheet1.SchDoc",
            });
            // Annotation is enabled with an empty suffix, so a new designator is just prefix plus
            // number.
            var sheetOptions = HostObject.Of<IDocumentAnnotationOptions>(new Dictionary<string, Func<object[], object>>
            {
                ["GetAnnotationEnabled"] = a => true,
                ["GetAnnotationSuffix"] = a => string.Empty,
            });
            // The sheet goes into the list before CreateAnnotator receives the list.
            var sheetList = factory.CreateSheetList();
            sheetList.Add(document, sheetOptions);

            var project = HostObject.Of<IProject>(new Dictionary<string, Func<object[], object>>());
            var options = HostObject.Of<IAnnotateOptions>(new Dictionary<string, Func<object[], object>>());
            return factory.CreateAnnotator(project, options, sheetList, helper, false);
        }

        [Fact]
        public void AnnotatePartsNumbersTheUnannotatedPartsAroundTheFixedOnesInSheetOrder()
        {
            var parts = new[]
            {
                new Part { Designator = "R?", X = 100 * Dxp },
                new Part { Designator = "R1", X = 200 * Dxp },
                new Part { Designator = "R?", X = 300 * Dxp },
                new Part { Designator = "C?", X = 400 * Dxp },
            };

            // With parts at 100, 200, 300 and 400 DXP, R1 is kept, the R? at 100 gets R2 and the
            // one at 300 gets R3, and C? becomes C1 because no C number exists yet.
            Annotator(parts).AnnotateParts();

            Assert.Equal(new[] { "R2", "R1", "R3", "C1" }, parts.Select(p => p.Designator));
        }

        [Fact]
        public void ResetInvalidKeepsTheFirstOfADuplicatedDesignatorAndResetsTheLaterOne()
        {
            var parts = new[]
            {
                new Part { Designator = "U1", X = 100 * Dxp },
                new Part { Designator = "U1", X = 200 * Dxp },
                new Part { Designator = "U2", X = 300 * Dxp },
            };

            // The U1 at 100 DXP comes first in x order and keeps its name, the U1 at 200 DXP is
            // reset to U?, and U2 is unique.
            Annotator(parts).ResetInvalid();

            Assert.Equal(new[] { "U1", "U?", "U2" }, parts.Select(p => p.Designator));
        }
    }
}
