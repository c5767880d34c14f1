/*
 * Extends a schematic entity with document-wide settings (unit system, display unit, minor
 * version, internal tolerance, snap grid state and size, and sheet size), stored in a
 * DocumentSCHEntitySharedData instead of in fields. When built with elaborated true from an
 * ISch_Document, the constructor reads all eight values through the property setters. Each setter
 * skips an unchanged value and otherwise calls UniqueSharedData before writing, so only real
 * changes reach that call. The shared-data class carries the eight values and copies them in
 * AssignFrom.
 */
using System.Runtime.InteropServices;
using Rt_Schematic;

namespace Melnotro.WorkspaceManager.DataModel
{
    [ComVisible(true)]
    [Guid("C464441C-48CA-4D60-8898-E8515AD5C99E")]
    [ClassInterface(ClassInterfaceType.None)]
    internal class DocumentSCHEntity : SCHEntity
    {
        public bool Replicated
        {
            get;
            set;
        }

        public DocumentSCHEntity(ISch_BasicContainer aSchObject, bool elaborated = true) 
            : base(aSchObject, elaborated)
        {
            // elaborated is passed on to the base and, when false, also ends this constructor
            // early; a source that is not an ISch_Document leaves every setting at its default.
            if (!elaborated)
            {
                return;
            }

            if (aSchObject is ISch_Document document)
            {
                this.UnitSystem = document.GetState_UnitSystem();
                this.DisplayUnit = document.GetState_Unit();
                this.MinorVersion = document.GetState_MinorVersion();
                this.InternalTolerance = document.GetState_InternalTolerance();
                this.SnapGridOn = document.GetState_SnapGridOn();
                this.SnapGridSize = document.GetState_SnapGridSize();
                this.SheetSizeX = document.GetState_SheetSizeX();
                this.SheetSizeY = document.GetState_SheetSizeY();
            }
        }
        
        /// <summary>
        /// Supplies the shared-data type that the SharedData property casts to; the document
        /// settings below all depend on it.
        /// </summary>
        protected override SCHEntitySharedData CreateSharedData() => new DocumentSCHEntitySharedData();

        public TUnit DisplayUnit
        {
            get => this.SharedData.DisplayUnit;
            set
            {
                // An equal value returns at once without calling UniqueSharedData; every setter
                // below follows the same pattern.
                if (value == this.DisplayUnit)
                {
                    return;
                }

                UniqueSharedData();
                this.SharedData.DisplayUnit = value;
            }
        }
        
        public TUnitSystem UnitSystem
        {
            get => this.SharedData.UnitSystem;
            set
            {
                if (value == this.UnitSystem)
                {
                    return;
                }

                UniqueSharedData();
                this.SharedData.UnitSystem = value;
            }
        }

        public int MinorVersion
        {
            get => this.SharedData.MinorVersion;
            set
            {
                if (value == this.MinorVersion)
                {
                    return;
                }

                UniqueSharedData();
                this.SharedData.MinorVersion = value;
            }
        }

        public int InternalTolerance
        {
            get => this.SharedData.InternalTolerance;
            set
            {
                if (value == this.InternalTolerance)
                {
                    return;
                }

                UniqueSharedData();
                this.SharedData.InternalTolerance = value;
            }
        }

        public bool SnapGridOn
        {
            get => this.SharedData.SnapGridOn;
            set
            {
                if (value == this.SnapGridOn)
                {
                    return;
                }

                UniqueSharedData();
                this.SharedData.SnapGridOn = value;
            }
        }

        public int SnapGridSize
        {
            get => this.SharedData.SnapGridSize;
            set
            {
                if (value == this.SnapGridSize)
                {
                    return;
                }

                UniqueSharedData();
                this.SharedData.SnapGridSize = value;
            }
        }

        public int SheetSizeX
        {
            get => this.SharedData.SheetSizeX;
            set
            {
                if (value == this.SheetSizeX)
                {
                    return;
                }

                UniqueSharedData();
                this.SharedData.SheetSizeX = value;
            }
        }

        public int SheetSizeY
        {
            get => this.SharedData.SheetSizeY;
            set
            {
                if (value == this.SheetSizeY)
                {
                    return;
                }

                UniqueSharedData();
                this.SharedData.SheetSizeY = value;
            }
        }

        /// <summary>
        /// Casts FSharedData on each access; this holds because CreateSharedData returns a
        /// DocumentSCHEntitySharedData.
        /// </summary>
        protected DocumentSCHEntitySharedData SharedData => (DocumentSCHEntitySharedData)this.FSharedData;
    }

    /// <summary>
    /// Container for the document settings; the entity's setters write into it and its getters read
    /// from it.
    /// </summary>
    internal class DocumentSCHEntitySharedData : SCHEntitySharedData
    {
        public TUnit DisplayUnit
        {
            get; set;
        }

        public TUnitSystem UnitSystem
        {
            get; set;
        }

        public int MinorVersion
        {
            get; set;
        }

        public int InternalTolerance
        {
            get; set;
        }

        public bool SnapGridOn
        {
            get; set;
        }

        public int SnapGridSize
        {
            get; set;
        }

        public int SheetSizeX
        {
            get; set;
        }

        public int SheetSizeY
        {
            get; set;
        }

        /// <summary>
        /// source must be a DocumentSCHEntitySharedData or the cast throws; the base fields are
        /// copied first, then the eight document values.
        /// </summary>
        public override void AssignFrom(SharedData source)
        {
            var c = (DocumentSCHEntitySharedData)source;
            base.AssignFrom(source);
            UnitSystem = c.UnitSystem;
            DisplayUnit = c.DisplayUnit;
            MinorVersion = c.MinorVersion;
            InternalTolerance = c.InternalTolerance;
            SnapGridOn = c.SnapGridOn;
            SnapGridSize = c.SnapGridSize;
            SheetSizeX = c.SheetSizeX;
            SheetSizeY = c.SheetSizeY;
        }
    }
}
