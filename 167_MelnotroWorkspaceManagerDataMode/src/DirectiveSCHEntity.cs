/*
 * Models a schematic directive entity whose values live in a DirectiveSCHEntitySharedData object
 * rather than in fields of its own. The constructor reads the suppression settings, orientation
 * and symbol from an ISch_NoERC source when elaborated is true; any other source leaves the
 * defaults. Each property reads through the SharedData cast, and each setter returns early on an
 * unchanged value, otherwise calls UniqueSharedData before writing, so that call happens only for
 * real changes. DirectiveSCHEntitySharedData carries the values and copies them in AssignFrom
 * after the base class's own copy.
 */
using System.Runtime.InteropServices;
using Rt_Schematic;
using WS_Interfaces;

namespace Melnotro.WorkspaceManager.DataModel
{
    [ComVisible(true)]
    [Guid("8C5F9A27-EC98-44B7-91ED-63B2FFB87191")]
    [ClassInterface(ClassInterfaceType.None)]
    internal class DirectiveSCHEntity : NetItemSCHEntity, IWSM_DirectiveSCHEntity, IWSM_SchEntity
    {
        /// <summary>
        /// When elaborated is false the constructor stops right after the base call and reads
        /// nothing further from aSchObject. IsNoERC is set only for ISch_NoERC objects, so
        /// GetIsNoERC keeps its default for any other source.
        /// </summary>
        public DirectiveSCHEntity(ISch_BasicContainer aSchObject, bool elaborated = true) 
            : base(aSchObject, true)
        {
            if (!elaborated)
            {
                return;
            }

            if (aSchObject is ISch_NoERC schNoERC)
            {
                this.IsNoERC = true;
                this.IsActive = schNoERC.GetIsActive();
                this.SuppressAll = schNoERC.GetSuppressAll();
                this.StrErrorKindSetToSuppress = schNoERC.GetStrErrorKindSetToSuppress();
                this.StrConnectionPairsToSuppress = schNoERC.GetStrConnectionPairsToSuppress();
                this.StrSuppressableErrors = schNoERC.GetStrSuppressableErrors();
                this.Orientation = schNoERC.GetOrientation();
                this.Symbol = schNoERC.GetSymbol();
            } 
        }
        
        public bool GetIsNoERC() => this.IsNoERC;

        /// <summary>
        /// Supplies the shared-data type that the SharedData property casts FSharedData to; the
        /// directive properties rely on it.
        /// </summary>
        protected override SCHEntitySharedData CreateSharedData() => new DirectiveSCHEntitySharedData();

        protected DirectiveSCHEntitySharedData SharedData => (DirectiveSCHEntitySharedData)this.FSharedData;

        public bool IsNoERC
        {
            get => this.SharedData.IsNoERC;
            set
            {
                if (value == IsNoERC)
                {
                    return;
                }

                UniqueSharedData();
                this.SharedData.IsNoERC = value;
            }
        }

        public string StrErrorKindSetToSuppress
        {
            get => this.SharedData.StrErrorKindSetToSuppress;
            set
            {
                // string.Equals compares ordinally and treats two nulls as equal, so assigning
                // null over null, or "x" over "x", skips UniqueSharedData, while "X" over "x"
                // counts as a change.
                if (string.Equals(value, this.StrErrorKindSetToSuppress))
                {
                    return;
                }

                UniqueSharedData();
                this.SharedData.StrErrorKindSetToSuppress = value;
            }
        }

        public string StrConnectionPairsToSuppress
        {
            get => this.SharedData.StrConnectionPairsToSuppress;
            set
            {
                if (string.Equals(value, this.StrConnectionPairsToSuppress))
                {
                    return;
                }

                UniqueSharedData();
                this.SharedData.StrConnectionPairsToSuppress = value;
            }
        }

        public bool IsActive
        {
            get => this.SharedData.IsActive;
            set
            {
                if (value == this.IsActive)
                {
                    return;
                }

                UniqueSharedData();
                this.SharedData.IsActive = value;
            }
        }

        public TRotationBy90 Orientation
        {
            get => this.SharedData.Orientation;
            set
            {
                if (value == this.Orientation)
                {
                    return;
                }

                UniqueSharedData();
                this.SharedData.Orientation = value;
            }
        }

        public string StrSuppressableErrors
        {
            get => this.SharedData.StrSuppressableErrors;
            set
            {
                if (string.Equals(value, this.StrSuppressableErrors))
                {
                    return;
                }

                UniqueSharedData();
                this.SharedData.StrSuppressableErrors = value;
            }
        }

        public bool SuppressAll
        {
            get => this.SharedData.SuppressAll;
            set
            {
                if (value == this.SuppressAll)
                {
                    return;
                }

                UniqueSharedData();
                this.SharedData.SuppressAll = value;
            }
        }

        public TNoERCSymbol Symbol
        {
            get => this.SharedData.Symbol;
            set
            {
                if (value == this.Symbol)
                {
                    return;
                }

                UniqueSharedData();
                this.SharedData.Symbol = value;
            }
        }
    }

    /// <summary>
    /// Property bag for the directive values; its only logic is AssignFrom.
    /// </summary>
    internal class DirectiveSCHEntitySharedData : NetItemSCHEntitySharedData
    {
        public bool IsNoERC
        {
            get; set;
        }

        public string StrErrorKindSetToSuppress
        {
            get; set;
        }

        public string StrConnectionPairsToSuppress
        {
            get; set;
        }

        public bool IsActive
        {
            get; set;
        }

        public TRotationBy90 Orientation
        {
            get; set;
        }

        public string StrSuppressableErrors
        {
            get; set;
        }

        public bool SuppressAll
        {
            get; set;
        }

        public TNoERCSymbol Symbol
        {
            get; set;
        }

        /// <summary>
        /// Requires source to be a DirectiveSCHEntitySharedData, or the cast throws. The base copy
        /// runs first, then all eight directive values are copied; the strings are shared as
        /// references, which cannot go wrong since strings are immutable.
        /// </summary>
        public override void AssignFrom(SharedData source)
        {
            var c = (DirectiveSCHEntitySharedData)source;
            base.AssignFrom(source);
            IsNoERC = c.IsNoERC;
            IsActive = c.IsActive;
            SuppressAll = c.SuppressAll;
            StrErrorKindSetToSuppress = c.StrErrorKindSetToSuppress;
            StrConnectionPairsToSuppress = c.StrConnectionPairsToSuppress;
            StrSuppressableErrors = c.StrSuppressableErrors;
            Orientation = c.Orientation;
            Symbol = c.Symbol;
        }
    }
}
