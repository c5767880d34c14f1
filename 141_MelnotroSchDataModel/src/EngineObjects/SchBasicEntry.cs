using Melnotro.Sch.DataModel.Objects;
using Rt_Schematic;
using rt_basic;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects
{
    /// <summary>
    /// An entry on a side of a rectangular entry container (sheet entries of a sheet symbol,
    /// harness entries of a harness connector): its name, text, side and distance from the
    /// container's top edge, from which its location follows.
    /// </summary>
    public abstract class SchBasicEntry : SchGraphicalObject, IBasicEntry
    {
        protected SchBasicEntry(SchDataBasicEntry dataObject)
            : base(dataObject)
        {
        }

        public new SchDataBasicEntry DataObject => GetDataObject() as SchDataBasicEntry;

        public string GetState_Name() => DataObject.GetName();
        public void SetState_Name(string value) => DataObject.SetName(value ?? string.Empty);
        public int GetState_DistanceFromTop() => DataObject.GetDistanceFromTop();
        public void SetState_DistanceFromTop(int value) => DataObject.SetDistanceFromTop(value);
        public virtual string GetState_HarnessType() => DataObject.GetHarnessType();

        // The states a scrap compile set (SetState_*); until one runs they follow the entry's own
        // harness type.
        private bool? harnessTypeInferred;
        private bool? isHarnessObject;

        /// <summary>
        /// The harness type comes from what the entry is connected to, not from the entry itself.
        /// </summary>
        public bool GetState_HarnessTypeInferred() => harnessTypeInferred ?? (string.IsNullOrEmpty(DataObject.GetHarnessType()) && GetState_IsHarnessObject());

        public void SetState_HarnessTypeInferred(bool value) => harnessTypeInferred = value;

        public void SetState_IsHarnessObject(bool value) => isHarnessObject = value;

        public string GetState_DisplayString() => string.IsNullOrEmpty(overrideDisplayString) ? GetState_Name() : overrideDisplayString;

        /// <summary>
        /// An entry named as a bus (for example D[0..7]).
        /// </summary>
        public bool IsBusSheetEntry() => EDP.Utils.IsBusString(GetState_Name() ?? string.Empty, out int _);

        public IRectangularEntryContainer GetState_OwnerEntryContainer() => Container as IRectangularEntryContainer;
        public virtual void SetState_HarnessType(string value) => DataObject.SetHarnessType(value ?? string.Empty);
        public bool GetState_IsHarnessObject() => isHarnessObject ?? !string.IsNullOrEmpty(GetState_HarnessType());
        public uint GetState_TextColor() => DataObject.GetTextColor();
        public void SetState_TextColor(uint value) => DataObject.SetTextColor(value);
        public int GetState_TextFontID() => DataObject.GetTextFontID();
        public void SetState_TextFontID(int value) => DataObject.SetTextFontID(value);
        public TBusTextStyle GetState_TextStyle() => DataObject.GetTextStyle();
        public void SetState_TextStyle(TBusTextStyle value) => DataObject.SetTextStyle(value);

        /// <summary>
        /// The text shown instead of the name; empty shows the name.
        /// </summary>
        public string GetState_OverrideDisplayString() => overrideDisplayString;
        public void SetState_OverrideDisplayString(string value) => overrideDisplayString = value ?? string.Empty;
        private string overrideDisplayString = string.Empty;

        public virtual TLeftRightSide GetState_Side() => DataObject.GetSide();
        public virtual void SetState_Side(TLeftRightSide value) => DataObject.SetSide(value);

        public virtual bool IsVertical()
        {
            var side = GetState_Side();
            return side == TLeftRightSide.eTopSide || side == TLeftRightSide.eBottomSide;
        }

        /// <summary>
        /// The length of the entry's symbol across the container's edge.
        /// </summary>
        public virtual int GetState_SymbolWidth() => 0;

        public virtual void SwapSide()
        {
            SetState_Side(GetState_Side() switch
            {
                TLeftRightSide.eLeftSide => TLeftRightSide.eRightSide,
                TLeftRightSide.eRightSide => TLeftRightSide.eLeftSide,
                TLeftRightSide.eTopSide => TLeftRightSide.eBottomSide,
                _ => TLeftRightSide.eTopSide,
            });
        }

        public virtual void ToggleIOType()
        {
        }

        /// <summary>
        /// Places the entry on its side of the container (whose location is its top-left corner),
        /// its distance from the top measured down the left and right sides and along the top and
        /// bottom ones from the left.
        /// </summary>
        public virtual void SetLocationFromSideAndDistanceFromTop(IRectangularEntryContainer entriesContainer)
        {
            if (entriesContainer == null)
            {
                return;
            }
            TLocation corner = entriesContainer.GetState_Location();
            int distance = GetState_DistanceFromTop();
            TLocation location = GetState_Side() switch
            {
                TLeftRightSide.eLeftSide => new TLocation { X = corner.X, Y = corner.Y - distance },
                TLeftRightSide.eRightSide => new TLocation { X = corner.X + entriesContainer.GetState_XSize(), Y = corner.Y - distance },
                TLeftRightSide.eTopSide => new TLocation { X = corner.X + distance, Y = corner.Y },
                _ => new TLocation { X = corner.X + distance, Y = corner.Y - entriesContainer.GetState_YSize() },
            };
            MoveToXY(location.X, location.Y);
        }
    }
}
