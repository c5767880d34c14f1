/*
 * Declares a text label on a harness layout that is also a library component: it holds encoded
 * text, a text colour, horizontal alignment and a first-line-only display flag, plus a designator,
 * comment parameter, component kind and library identity strings set through Get and Set pairs.
 */
using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects;
using RT_Workspace;
using Rt_Schematic;

namespace Melnotro.Sch.Interfaces.Objects.Harness
{
    /// <summary>
    /// The schematic data model's HarnessLayoutLabel object (implemented by Melnotro.Sch.DataModel's SchDataHarnessLayoutLabel).
    /// </summary>
    public interface ISchDataHarnessLayoutLabel : ISchDataLabel, ISchDataLibraryComponent
    {
        bool DesignatorLocked { get; set; }
        string EncodedText { get; set; }
        uint TextColor { get; set; }
        THorizontalAlign Alignment { get; set; }
        bool ShowOnlyFirstLine { get; set; }
        ISchDataDesignator GetDesignator();
        void SetDesignator(ISchDataDesignator newDesignator);
        ISchDataParameter GetComment();
        void SetComment(ISchDataParameter value);
        TComponentKind GetComponentKind();
        void SetComponentKind(TComponentKind value);
        /// <summary>
        /// These nine library identity Get and Set pairs repeat the ones declared on
        /// ISchDataHarnessLibraryConnectivity, ISchDataHarnessWire and
        /// ISchDataHarnessLayoutCovering, though this label does not inherit from
        /// ISchDataHarnessLibraryConnectivity, so a change to one set must be made on each
        /// interface.
        /// </summary>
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
    }
}
