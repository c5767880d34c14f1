/*
 * Declares a covering laid over items of a harness layout, keeping a list of covered items,
 * drawing style, three groups of start and end distances with lengths, library identity strings
 * and a designator and comment. Items are added per kind: a bundle, a component with two pin
 * strings, or a connection point, each call returning an ICoveredItem. The object exports and
 * imports itself through an ISchDataSerializer and recalculates its length and offsets from a
 * bundle length the caller passes in.
 */
using RT_SchDataModel;
using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects;
using RT_Workspace;
using Rt_Schematic;
using SCHInterfaces;
using System.Collections.Generic;
using rt_basic;

namespace Melnotro.Sch.Interfaces.Objects.Harness
{
    /// <summary>
    /// The schematic data model's HarnessLayoutCovering object (implemented by Melnotro.Sch.DataModel's SchDataHarnessLayoutCovering).
    /// </summary>
    public interface ISchDataHarnessLayoutCovering : ISchDataGraphicalObject, ISchDataLibraryComponent
    {
        /// <summary>
        /// Typed as a mutable List with no setter, so callers change its contents, not the list
        /// reference.
        /// </summary>
        List<ICoveredItem> CoveredItems { get; }
        Rt_Schematic.TSize Border { get; set; }
        bool Transparent { get; set; }
        byte Thickness { get; set; }
        /// <summary>
        /// The plain and Visual distances are int while the Physical group is long, so moving a
        /// value from the Physical group into the others needs a narrowing cast and can lose values
        /// beyond int range.
        /// </summary>
        int Length { get; set; }
        int StartPointDistance { get; set; }
        int EndPointDistance { get; set; }
        int VisualStartPointDistance { get; set; }
        int VisualEndPointDistance { get; set; }
        long PhysicalStartPointDistance { get; set; }
        long PhysicalEndPointDistance { get; set; }
        long PhysicalLength { get; set; }
        bool DesignatorLocked { get; set; }
        TLocation DefaultDesignatorPosition { get; set; }
        THarnessBrush Brush { get; set; }
        ISchDataDesignator GetDesignator();
        void SetDesignator(ISchDataDesignator value);
        ISchDataParameter GetComment();
        void SetComment(ISchDataParameter value);
        string GetVaultGUID();
        void SetVaultGUID(string value);
        string GetItemGUID();
        void SetItemGUID(string value);
        string GetRevisionGUID();
        void SetRevisionGUID(string value);
        string GetDesignItemId();
        void SetDesignItemId(string value);
        string GetSourceLibraryName();
        void SetSourceLibraryName(string value);
        string GetLibraryPath();
        void SetLibraryPath(string value);
        string GetLibReference();
        void SetLibReference(string value);
        bool GetUseLibraryName();
        void SetUseLibraryName(bool value);
        string GetDatabaseTableName();
        void SetDatabaseTableName(string value);
        ICoveredItem AddItem(ISchHarnessBundle bundle);
        /// <summary>
        /// Unlike the other two overloads, this one takes two pin strings in addition to the
        /// component.
        /// </summary>
        ICoveredItem AddItem(ISchHarnessComponent component, string firstPin, string lastPin);
        ICoveredItem AddItem(ISchHarnessLayoutConnectionPoint connectionPoint);
        /// <summary>
        /// ExportToFile and ImportFromFile both work on the same ISchDataSerializer type, so one
        /// serializer type serves both directions.
        /// </summary>
        void ExportToFile(ISchDataSerializer file);
        void ImportFromFile(ISchDataSerializer file);
        /// <summary>
        /// bundleLength is an int, while PhysicalLength is long.
        /// </summary>
        void CalculateLength(int bundleLength);
        TComponentKind GetComponentKind();
        void SetComponentKind(TComponentKind value);
        /// <summary>
        /// Takes no length, while RecalculateOffsets needs the covered bundle length passed in by
        /// the caller.
        /// </summary>
        void RecalculateOffsetsAfterImportIfNeeded();
        void RecalculateOffsets(int coveredBundleLength);
        void FlipOffsets();
    }
}
