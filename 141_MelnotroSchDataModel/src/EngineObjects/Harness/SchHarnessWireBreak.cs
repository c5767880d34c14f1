/*
 * Represents a harness wire break as a cross-sheet connector that carries primary, secondary,
 * tertiary and border colors plus their names on its data object. During interactive placement,
 * BeforePlacing snapshots those colors into a static record, then pulls colors, names and
 * design-item ids from a project wire break with the same text. AfterPlacing reapplies the
 * snapshot unless placement was cancelled, clears the ids and drops the record. Outside a
 * PreventDefaultChanges scope, setting the primary color or primary color name also updates that
 * snapshot. SaveStateBeforeScrapCompile and ClearScrapCompileChanges bracket a scrap compile by
 * saving and restoring text, color and border color.
 */
using System;
using Melnotro.Sch.Base.Utils;
using SCHInterfaces;
using Rt_Schematic;
using Melnotro.Sch.Base.Objects;
using Melnotro.Dxp.Interfaces.Services.Compilation;
using Melnotro.Dxp.Interfaces.Services;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.Interfaces.Harness;
using Melnotro.Sch.Interfaces.Compilation;
using RT_Workspace;
using Melnotro.Sch.DataModel.Objects.Graphical;
using Melnotro.Sch.Interfaces.Common;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Melnotro.Sch.DataModel.Objects.Harness;
using Melnotro.Sch.DataModel.Extensions;
using Melnotro.Sch.DataModel.Events.Interfaces;
using Melnotro.Sch.Interfaces.Core;
using Melnotro.Edp.Interfaces.SchematicInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects.Harness
{
    public sealed class SchHarnessWireBreak : SchCrossSheetConnector, ISch_HarnessWireBreak
    {
        /// <summary>
        /// Snapshot of the eight color values taken by SaveProperties. Positional record properties
        /// cannot be changed after construction, so the primary color and its name are redeclared
        /// as settable properties. SetState_Color and SetState_PrimaryColorString rely on this to
        /// write into an existing snapshot; the other six stay fixed once captured.
        /// </summary>
        private record WireBreakProperties(uint PrimaryColor, string PrimaryColorName, 
            uint SecondaryColor, string SecondaryColorName, 
            uint TertiaryColor, string TertiaryColorName, 
            uint BorderColor, string BorderColorName)
        {
            public uint PrimaryColor { get; set; } = PrimaryColor;
            public string PrimaryColorName { get; set; } = PrimaryColorName;
        }


        /// <summary>
        /// Same data object as the base class, typed so the wire-break color, name and id fields
        /// can be reached without casting.
        /// </summary>
        private SchDataHarnessWireBreak DataObject { get; }

        /// <summary>
        /// True while a PreventDefaultChangeScope is active; it stops the color and primary-name
        /// setters from writing into backedUpProperties.
        /// </summary>
        private bool PreventDefaultsChange { get; set; }

        
        /// <summary>
        /// Values held between SaveStateBeforeScrapCompile and ClearScrapCompileChanges. Both
        /// colors start at, and are reset to, the same value GetState_DefaultBorderColor returns.
        /// </summary>
        private string savedText = string.Empty;
        private uint savedColor = 8388608u;
        private uint savedBorderColor = 8388608u;

        /// <summary>
        /// Newest scope handed out by PreventDefaultChanges, kept so that creating the next scope
        /// can dispose it first.
        /// </summary>
        private PreventDefaultChangeScope preventDefaultChangeScope;
        /// <summary>
        /// True from BeforePlacing until AfterPlacing finishes; SaveProperties does nothing while
        /// it is false.
        /// </summary>
        private bool placing;
        /// <summary>
        /// Static, so a single snapshot is shared by every wire break instance, not one per object.
        /// AfterPlacing sets it back to null.
        /// </summary>
        private static WireBreakProperties backedUpProperties;

        private SchHarnessWireBreak(SchDataHarnessWireBreak dataObject)
            : base(dataObject)
        {
            // When no data object is passed, falls back to the base class's data object. The `as`
            // cast gives null if that object is not a wire-break data object.
            DataObject = dataObject ?? base.DataObject as SchDataHarnessWireBreak;
        }

        public static SchHarnessWireBreak Create(SchDataHarnessWireBreak dataObject)
        {
            // The constructor is private, so Create is the way to build an instance; Init runs
            // only after construction has completed.
            var result = new SchHarnessWireBreak(dataObject);
            result.Init();
            return result;
        }

        protected override SchBasicContainer CreateInstance(object dataObject)
        {
            // An object of any other type becomes null here and goes through the constructor's
            // fallback.
            return Create(dataObject as SchDataHarnessWireBreak);
        }

        public override TObjectId GetState_ObjectId()
        {
            return TObjectId.eHarnessWireBreak;
        }

        public override void SetState_Default(TUnitSystem unit, bool isNewObject, bool byDataObject)
        {
            base.SetState_Default(unit, isNewObject, byDataObject);

            // Text is cleared only when defaults are not being loaded from a data object, so
            // stored text is not overwritten.
            if (!byDataObject)
            {
                SetState_Text(string.Empty);
            }
        }

        //ISch_HarnessWireBreak
        public string GetState_ConnectedWireUniqueId()
        {
            return DataObject.ConnectedWireUniqueId;
        }

        public bool GetState_IsConnectedToAnyWire()
        {
            return DataObject.IsConnectedToAnyWire();
        }

        public void SetState_NameWithColorSync(string name)
        {
            SetState_Text(name);
            // Renames first, so the project lookup in SyncFromProject matches the new name.
            SyncFromProject();
        }

        public void SyncFromProject()
        {
            // The scope keeps the color setters below from overwriting the placement snapshot. If
            // the watcher service is missing or is not also a data provider, nothing is changed.
            using (PreventDefaultChanges())
            {
                var dataProvider = IoCProvider.ResolveOptional<IHarnessChangesWatcher>() as IHarnessExtendedDataProvider;

                // Uses the owner document's name if there is one, otherwise the full path of the
                // workspace's focused document; either part may be null.
                var documentName = GetOwnerDocumentExt()?.GetState_DocumentName() ??
                                   IoCProvider.ResolveOptional<IWorkspace>()?.DM_FocusedDocument()?.DM_FullPath();
                // Copies values only when a wire break with this text is found for the document.
                // For example, placing "WB1" over a project break "WB1" takes on its four colors,
                // their names and its five id fields.
                if (dataProvider?.GetWireBreakByName(GetState_Text(), documentName) is { } wireBreak)
                {
                    SetState_Color(wireBreak.GetColor());
                    SetState_SecondaryColor(wireBreak.SecondaryColor);
                    SetState_TertiaryColor(wireBreak.TertiaryColor);
                    SetState_BorderColor(wireBreak.BorderColor);
                    SetState_PrimaryColorString(wireBreak.PrimaryColorName);
                    SetState_SecondaryColorString(wireBreak.SecondaryColorName);
                    SetState_TertiaryColorString(wireBreak.TertiaryColorName);
                    SetState_BorderColorString(wireBreak.BorderColorName);
                    DataObject.DesignItemId = wireBreak.DesignItemId;
                    DataObject.VaultGUID = wireBreak.VaultGUID;
                    DataObject.ItemGUID = wireBreak.ItemGUID;
                    DataObject.RevisionGUID = wireBreak.RevisionGUID;
                    DataObject.SourceLibraryName = wireBreak.SourceLibraryName;
                }
            }
        }

        public void SetState_PrimaryColor(uint value)
        {
            // Goes through the overridden SetState_Color, so a primary color set this way can also
            // update the placement snapshot.
            SetState_Color(value);
        }
        
        public uint GetState_PrimaryColor()
        {
            return GetState_Color();
        }
        
        public void SetState_SecondaryColor(uint value)
        {
            DataObject.SecondaryColor = value;
        }
        
        public uint GetState_SecondaryColor()
        {
            return DataObject.SecondaryColor;
        }
        
        public void SetState_TertiaryColor(uint value)
        {
            DataObject.TertiaryColor = value;
        }

        public uint GetState_TertiaryColor()
        {
            return DataObject.TertiaryColor;
        }
        
        public void SetState_BorderColor(uint color)
        {
            DataObject.BorderColor = color;
        }

        public uint GetState_BorderColor()
        {
            return DataObject.BorderColor;
        }

        public uint GetState_DefaultBorderColor()
        {
            return 8388608u;
        }

        /// <summary>
        /// Of the four color names, only the primary name is mirrored into the snapshot; the
        /// secondary, tertiary and border setters never touch it.
        /// </summary>
        public void SetState_PrimaryColorString(string value)
        {
            DataObject.PrimaryColorName = value;
            if (!PreventDefaultsChange && backedUpProperties != null)
            {
                backedUpProperties.PrimaryColorName = value;
            }
        }

        public string GetState_PrimaryColorString()
        {
            return DataObject.PrimaryColorName;
        }
        
        public void SetState_SecondaryColorString(string value)
        {
            DataObject.SecondaryColorName = value;
        }
        
        public string GetState_SecondaryColorString()
        {
            return DataObject.SecondaryColorName;
        }
        
        public void SetState_TertiaryColorString(string value)
        {
            DataObject.TertiaryColorName = value;
        }
        
        public string GetState_TertiaryColorString()
        {
            return DataObject.TertiaryColorName;
        }
        
        public void SetState_BorderColorString(string color)
        {
            DataObject.BorderColorName = color;
        }

        public string GetState_BorderColorString()
        {
            return DataObject.BorderColorName;
        }

        public override void SaveStateBeforeScrapCompile()
        {
            // Captured before the base class saves its own state, so the values are those in place
            // before the compile.
            savedText = DataObject.GetText();
            savedColor = DataObject.GetColor();
            savedBorderColor = DataObject.BorderColor;

            base.SaveStateBeforeScrapCompile();
        }
        
        public override void ClearScrapCompileChanges()
        {
            // Puts back the pre-compile values, then resets the saved fields to their initial
            // values. It also clears the wire link made during the compile before the base class
            // undoes its own changes.
            DataObject.SetText(savedText);
            DataObject.SetColor(savedColor);
            DataObject.BorderColor = savedBorderColor;

            savedText = string.Empty;
            savedColor = 8388608u;
            savedBorderColor = 8388608u;

            DataObject.ConnectedWireUniqueId = string.Empty;

            base.ClearScrapCompileChanges();
        }

        public override void SetState_Color(uint color)
        {
            base.SetState_Color(color);
            // Outside a scope, the new color also replaces the snapshot's primary color. Example:
            // snapshot color A, SyncFromProject sets B inside its scope, then a later
            // SetState_Color(C) outside a scope makes the snapshot C, and AfterPlacing reapplies
            // C.
            if (!PreventDefaultsChange && backedUpProperties != null)
            {
                backedUpProperties.PrimaryColor = color;
            }
        }

        public override void BeforePlacing()
        {
            // Order matters. placing must be true before SaveProperties, or no snapshot is taken.
            // The snapshot is taken before SyncFromProject, so it holds the colors from before the
            // sync.
            base.BeforePlacing();
            placing = true;
            SaveProperties();
            SyncFromProject();
        }
        public override void AfterPlacing(bool cancelled)
        {
            base.AfterPlacing(cancelled);
            // On cancel, the synced colors and ids are left in place. Either way, the shared
            // snapshot is discarded.
            if (!cancelled)
            {
                RestoreProperties();
            }
            placing = false;
            backedUpProperties = null;
        }
        
        public IDisposable PreventDefaultChanges()
        {
            // Only one scope holds the flag at a time. A new scope disposes the previous one, and
            // disposing that older scope again later does nothing.
            preventDefaultChangeScope?.Dispose();
            return preventDefaultChangeScope = new PreventDefaultChangeScope(this);
        }

        public void SaveProperties()
        {
            if (!placing)
            {
                return;
            }
            
            // Reads straight from the data object, capturing all four colors and names at that
            // moment.
            backedUpProperties = new WireBreakProperties(
                DataObject.GetColor(),
                DataObject.PrimaryColorName,
                DataObject.SecondaryColor,
                DataObject.SecondaryColorName,
                DataObject.TertiaryColor,
                DataObject.TertiaryColorName,
                DataObject.BorderColor,
                DataObject.BorderColorName);
        }

        public void RestoreProperties()
        {
            // The scope keeps the setters below from writing the restored values back into the
            // snapshot.
            using (PreventDefaultChanges())
            {
                //clear ids
                DataObject.DesignItemId = string.Empty;
                // Ids copied in by SyncFromProject are cleared even when there is no snapshot to
                // restore.
                DataObject.VaultGUID = string.Empty;
                DataObject.ItemGUID = string.Empty;
                DataObject.RevisionGUID = string.Empty;
                DataObject.SourceLibraryName = string.Empty;
                
                //restore props
                if (backedUpProperties == null)
                {
                    return;
                }

                (uint PrimaryColor, string PrimaryColorName, 
                        uint SecondaryColor, string SecondaryColorName,
                        uint TertiaryColor, string TertiaryColorName, 
                        uint BorderColor, string BorderColorName) 
                    = backedUpProperties;
                // Reapplies all eight saved values through the public setters, in pairs of color
                // then name.
                SetState_Color(PrimaryColor);
                SetState_PrimaryColorString(PrimaryColorName);
                SetState_SecondaryColor(SecondaryColor);
                SetState_SecondaryColorString(SecondaryColorName);
                SetState_TertiaryColor(TertiaryColor);
                SetState_TertiaryColorString(TertiaryColorName);
                SetState_BorderColor(BorderColor);
                SetState_BorderColorString(BorderColorName);
            }
        }

        /// <summary>
        /// Disposable token that sets PreventDefaultsChange on creation and clears it on its first
        /// Dispose.
        /// </summary>
        private class PreventDefaultChangeScope : IDisposable
        {
            private readonly SchHarnessWireBreak wireBreak;
            private bool disposed;
            
            public PreventDefaultChangeScope(SchHarnessWireBreak wireBreak)
            {
                this.wireBreak = wireBreak;
                wireBreak.PreventDefaultsChange = true;
            }

            public void Dispose()
            {
                // Repeated Dispose calls are ignored, so only the first one clears the flag.
                if (disposed)
                {
                    return;
                }

                wireBreak.PreventDefaultsChange = false;
                disposed = true;
            }
        }
    }
}
