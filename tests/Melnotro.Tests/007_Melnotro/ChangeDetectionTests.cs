/*
 * Checks the designer's change detection by composing its concrete parts with MEF from a fixed
 * list of type names, alongside host services built by HostObject.Of with canned answers. Compose
 * returns the detection service and also hands out its error service, so the Design helpers build
 * BoardDesignData with that same service. Changes wraps a recognition flag in a settings cache,
 * runs DetectDesignChanges on a new and an old design, and flattens the result into sorted
 * designator:change-type strings. The tests cover holes, components paired with and without
 * recognition, a design with variants against one without, and a hole-driven component move.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using Melnotro.Designer.Mechatronic;
using Melnotro.Designer.Mechatronic.Contracts;
using Melnotro.Designer.Mechatronic.Contracts.Settings.Caching;
using Melnotro.Tests.GalroZo;
using Xunit;

namespace Melnotro.Tests.Designer.Mechatronic
{
    /// <summary>
    /// The designer's change detection, composed as the designer composes its services (MEF over
    /// the part's assembly), the host's services answered plainly.
    /// </summary>
    public class ChangeDetectionTests
    {
        /// <summary>
        /// An empty answer dictionary is passed when none is given, so HostObject.Of never receives
        /// null.
        /// </summary>
        private static T Fake<T>(Dictionary<string, Func<object[], object>> answers = null) =>
            HostObject.Of<T>(answers ?? new Dictionary<string, Func<object[], object>>());

        /// <summary>
        /// Only the HasVariants product flag depends on hasVariants. errors is exported into the
        /// container and returned, so a test builds its designs with the same error service the
        /// detection uses.
        /// </summary>
        private static IDesignChangeDetectionService Compose(out IErrorHandlingService errors, bool hasVariants = false)
        {
            // The part's services by name (its WPF types do not load under Mono, so no assembly catalog).
            var part = typeof(Melnotro.Designer.Mechatronic.MelnotroMD5).Assembly;
            // GetType with true throws if a name does not resolve, so a renamed part stops the
            // setup instead of silently dropping out of the catalog.
            var container = new CompositionContainer(new TypeCatalog(new[]
            {
                "DesignChangeDetectionService", "DesignChangesPolicy", "MeasurementUnitsService", "Core.BoardGeometryService",
            }.Select(n => part.GetType("Melnotro.Designer.Mechatronic." + n, true))));
            container.ComposeExportedValue(Fake<IUiService>());
            // Only HostApp and HostProduct are answered, with the host reported as the MCAD side.
            container.ComposeExportedValue(Fake<IHostingEnvironmentService>(new Dictionary<string, Func<object[], object>>
            {
                ["get_HostApp"] = a => HostingApplicationType.Mcad,
                ["get_HostProduct"] = a => HostProduct.Solidworks,
            }));
            // Every IsFeatureAllowed call answers false, whatever feature is asked for.
            container.ComposeExportedValue(Fake<IServerConnectionService>(new Dictionary<string, Func<object[], object>>
            {
                ["IsFeatureAllowed"] = a => false,
            }));
            container.ComposeExportedValue(Fake<IBoardDesignService>());
            // The indexer answers true only when hasVariants is set and the asked flag is
            // PSF.HasVariants. For example, with hasVariants false the && short-circuits and even
            // HasVariants reads false.
            container.ComposeExportedValue(Fake<IProductSpecificFlags>(new Dictionary<string, Func<object[], object>>
            {
                ["get_Item"] = a => hasVariants && (PSF)a[0] == PSF.HasVariants,
            }));
            container.ComposeExportedValue(Fake<IDesignShapeService>());
            // The error service answers Logger with an NLog logger named test.
            errors = Fake<IErrorHandlingService>(new Dictionary<string, Func<object[], object>>
            {
                ["get_Logger"] = a => NLog.LogManager.GetLogger("test"),
            });
            container.ComposeExportedValue(errors);
            // Resolving the contract composes the detection service's imports from the parts and
            // values above. A missing or duplicated export makes this call throw.
            return container.GetExportedValue<IDesignChangeDetectionService>();
        }

        /// <summary>
        /// Builds a design made only of holes, with every other collection empty.
        /// </summary>
        private static BoardDesignData Design(IErrorHandlingService errors, params BoardHole[] holes) =>
            new BoardDesignData(new BoardComponentType[0], holes, new BoardCutout[0], new BoardArea[0], false, errors);

        /// <summary>
        /// Builds one component type, RES, with a body of height 10 whose model is m1 with hash h1.
        /// Each tuple adds a component at (x, 0). ccid is the company component id used when
        /// recognition pairs components, and may be null.
        /// </summary>
        private static BoardDesignData Design(IErrorHandlingService errors, string ccid, params (string id, string designator, int x)[] components)
        {
            var type = new BoardComponentType { Id = "RES", CompanyComponentId = ccid,
                BodyShape = new ComponentBodyShape { Height = 10, ModelData = new Board3dBodyModelData { ModelIdOnServer = "m1", ModelFileHash = "h1" } } };
            // Every component points back to the one type object and sits in its Components list,
            // so all components of a design share that type.
            foreach (var c in components)
                type.Components.Add(new BoardComponent { Id = c.id, Designator = c.designator, Location = new BoardPoint(c.x, 0), ComponentType = type });
            return new BoardDesignData(new[] { type }, new BoardHole[0], new BoardCutout[0], new BoardArea[0], false, errors);
        }

        /// <summary>
        /// Sorting makes the assertions independent of the order in which detection reports its
        /// groups. For example, hole H1 moved reads "H1:Move".
        /// </summary>
        private static string[] Changes(IDesignChangeDetectionService service, IErrorHandlingService errors, bool recognition, IDesignData newDesign, IDesignData oldDesign)
        {
            // The recognition flag reaches the detection only through the server settings'
            // EnableComponentsRecognition answer, not as a parameter.
            var settings = new ServerSettingsLazyCache(Fake<IServerSettingsService>(new Dictionary<string, Func<object[], object>>
            {
                ["get_EnableComponentsRecognition"] = a => recognition,
            }), null, errors);
            return service.DetectDesignChanges(newDesign, oldDesign, settings)
                .SelectMany(c => c.Changes).Select(c => c.ObjectDesignator + ":" + c.ChangeType).OrderBy(s => s).ToArray();
        }

        /// <summary>
        /// Builds a circular hole at (x, 0) whose designator and original designator match, with a
        /// diameter of 10 unless one is given.
        /// </summary>
        private static BoardHole Hole(string designator, int x, int diameter = 10) =>
            new BoardHole { Designator = designator, OriginalDesignator = designator, Location = new BoardPoint(x, 0), Diameter = diameter, HoleType = HoleType.Circular };

        [Fact]
        public void MovedRemovedAndNewHolesAreReported()
        {
            var service = Compose(out var errors);
            // H1 moves from x 0 to 50, H2 exists only in the old design and H3 only in the new
            // one.
            Assert.Equal(new[] { "H1:Move", "H2:Deleted", "H3:New" }, Changes(service, errors, false,
                Design(errors, Hole("H1", 50), Hole("H3", 0)),
                Design(errors, Hole("H1", 0), Hole("H2", 0))));
        }

        [Fact]
        public void OnTheMcadSideAComponentOfAnOldTypeWithoutABodyFollowsItsMovedHole()
        {
            var errors = Fake<IErrorHandlingService>();
            var type = new BoardComponentType { Id = "MH" };
            type.Components.Add(new BoardComponent { Id = "c1", Designator = "MH1", Location = new BoardPoint(0, 0), ComponentType = type });
            // In the old design, MH1's type has no body, and hole H1 names MH1 as its associated
            // component.
            var oldDesign = new BoardDesignData(new[] { type }, new[] { new BoardHole { Designator = "H1", AssociatedComponentDesignator = "MH1", Location = new BoardPoint(0, 0), Diameter = 10 } }, new BoardCutout[0], new BoardArea[0], false, errors);
            // The new design holds the moved hole but no component types. The assertion below
            // expects the update to place MH1 in it at the hole's new x of 50000.
            var newDesign = Design(errors, new BoardHole { Designator = "H1", AssociatedComponentDesignator = "MH1", Location = new BoardPoint(50000, 0), Diameter = 10 });
            Melnotro.Designer.Mechatronic.Core.BoardComponentHolesUtils.UpdateComponentLocationsByHoles(newDesign, oldDesign,
                Fake<IHostingEnvironmentService>(new Dictionary<string, Func<object[], object>> { ["get_HostApp"] = a => HostingApplicationType.Mcad }),
                errors, new ServerSettingsLazyCache(Fake<IServerSettingsService>(), null, errors));
            Assert.Equal(50000, newDesign.ComponentTypes.Single().Components.Single().Location.X);
        }

        [Fact]
        public void ComponentsArePairedByIdWithoutRecognitionAndByCompanyIdAndNearnessWithIt()
        {
            // One composed service serves both checks; only the settings that Changes builds
            // differ between them.
            var service = Compose(out var errors);
            // Without recognition: R1 (same id) moved, R2 gone, R3 new.
            Assert.Equal(new[] { "R1:Position", "R2:Deletion", "R3:Added" }, Changes(service, errors, false,
                Design(errors, null, ("c1", "R1", 20000), ("c3", "R3", 0)),
                Design(errors, null, ("c1", "R1", 0), ("c2", "R2", 100))));
            // With recognition the company id pairs R1 with the nearest R5 (another id): moved and renamed.
            Assert.Equal(new[] { "R1:Placement", "R1:PropertiesChanged" }, Changes(service, errors, true,
                Design(errors, "CC-1", ("b", "R5", 20000)),
                Design(errors, "CC-1", ("a", "R1", 0))));
        }

        [Fact]
        public void ADesignWithVariantsIsComparedWithOneWithout()
        {
            // With recognition, the side without variants has no variant components to compare.
            var service = Compose(out var errors, hasVariants: true);
            var newDesign = Design(errors, "CC-1", ("a", "R1", 0));
            // Only the new design has a variants object, and its variant list is empty. Both sides
            // hold the same R1 at the same place, so any change reported could come only from the
            // variants difference.
            newDesign.Variants = new BoardVariants { Variants = new BoardVariant[0] };
            Assert.Empty(Changes(service, errors, true, newDesign, Design(errors, "CC-1", ("a", "R1", 0))));
        }
    }
}
