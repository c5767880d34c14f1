/*
 * Builds the layout's text props from the reader's Prop sections and later adds them to a board as
 * text objects. ReadPropTypes must run first: it sizes fProp and creates one prop per type, and
 * every later reader only fills fields on props that already exist. The PropText section is keyed
 * by prop index. The PropLoc sections are keyed by a 1-based visible index, which fVisibleIndices
 * maps back to a prop index. ImportToAD and MinXY then walk fProp from slot 1 and skip null slots.
 */
using System;
using System.Collections.Generic;
using RWT = Melnotro.Dxp.Interfaces.Core.V7.Base;
using RSY = Melnotro.Dxp.Interfaces.Core.V7.Sch;
using Melnotro.Dxp.Interfaces.Core.V7.Base;
using RT_PCB;
using Melnotro.Edp.Interfaces.Systems.Base;
using Melnotro.Edp.Interfaces.Systems.Io;

namespace Melnotro.Importers.Expedition
{
  public static class MEPropDefs
  {
    /// <summary>
    /// ReadPropAttributes ANDs each attribute with this mask to get the prop's layer; for example,
    /// an attribute of 0x20003 gives 0x20003 &amp; 0x101FF = 0x3.
    /// </summary>
    private const int cLayerMask = 66047;//#0x101FF = 1 0000 | 0001 1111 1111b

    public class TMEPropDefs
    {
      /// <summary>
      /// Maps a 1-based visible index to a prop index; ReadPropVisibleIndices never writes slot 0,
      /// so it stays 0.
      /// </summary>
      private int[] fVisibleIndices;

      public TMEPropDefs()
      {
        // Connects the Items indexer to this instance. fVisibleIndices starts empty, so
        // GetPropFromVisibleIndex returns null until PropLocs has been read.
        TMEPropDefsInit();
        fVisibleIndices = new int[0];
      }


      public void CreateProps(MEReader.TMEReader mEReaderLayout)
      {
        // Eleven steps follow with one PercentInc each, matching this count. Order matters:
        // ReadPropTypes creates the props, ReadPropVisibleIndices must precede every PropLoc
        // reader, and ReadPropLayer runs after ReadPropAttributes so an explicit PropLocAdvLayer
        // value replaces the masked layer.
        TranslateUtils.Gv_Handler.PercentBegin(11);

        TranslateUtils.Gv_Handler.StatusText1 = "Analyzing Properties...";
        ReadPropTypes(mEReaderLayout);
        TranslateUtils.Gv_Handler.PercentInc(1);
        ReadPropText(mEReaderLayout);
        TranslateUtils.Gv_Handler.PercentInc(1);
        ReadPropVisibleIndices(mEReaderLayout);
        TranslateUtils.Gv_Handler.PercentInc(1);
        ReadPropLocations(mEReaderLayout);
        TranslateUtils.Gv_Handler.PercentInc(1);
        ReadPropRotations(mEReaderLayout);
        TranslateUtils.Gv_Handler.PercentInc(1);
        ReadPropAttributes(mEReaderLayout);
        TranslateUtils.Gv_Handler.PercentInc(1);
        ReadPropHeight(mEReaderLayout);
        TranslateUtils.Gv_Handler.PercentInc(1);
        ReadPropBoundingBox(mEReaderLayout);
        TranslateUtils.Gv_Handler.PercentInc(1);
        ReadPropStrokeWidth(mEReaderLayout);
        TranslateUtils.Gv_Handler.PercentInc(1);
        ReadPropFont(mEReaderLayout);
        TranslateUtils.Gv_Handler.PercentInc(1);
        ReadPropLayer(mEReaderLayout);
        TranslateUtils.Gv_Handler.PercentInc(1);

        TranslateUtils.Gv_Handler.PercentEnd();
      }

      public void ImportToAD(IPCB_Board board, MELayerDefs.TMELayerDefs layerDefs)
      {
        IPCB_Text adText;

        TranslateUtils.Gv_Handler.StatusText1 = "Importing Text...";
        // Slot 0 is never imported, so the total is Length - 1; progress advances only for
        // non-null slots and can stop short of it.
        TranslateUtils.Gv_Handler.PercentBegin(fProp.Length - 1);
        for (int index = 1; index <= fProp.Length - 1; index++)
        {
          MEProp.TMEProp prop = fProp[index];
          if (prop != null)
          {
            adText = prop.Translate(layerDefs);
            if (adText != null)
            {
              board.AddPCBObject(adText);
              // Keeps the created text on the prop; a prop whose Translate returns null is still
              // counted but nothing is added.
              prop.ADText = adText;
            }

            TranslateUtils.Gv_Handler.StatusText1 = "Importing Text : " + index.ToString() + "/" + (fProp.Length - 1).ToString();
            TranslateUtils.Gv_Handler.PercentInc(1);
          }
        }

        TranslateUtils.Gv_Handler.PercentEnd();
      }

      /// <summary>
      /// The same minX and minY pair is passed by reference to each non-null prop from slot 1 on,
      /// so the result builds on the caller's starting values across all props.
      /// </summary>
      public void MinXY(ref int minX, ref int minY)
      {
        for (int propIndex = 1; propIndex <= fProp.Length - 1; propIndex++)
        {
          MEProp.TMEProp prop = fProp[propIndex];
          if (prop != null)
          {
            prop.MinXY(ref minX, ref minY);
          }
        }
      }

      private MEProp.TMEProp[] fProp = Array.Empty<MEProp.TMEProp>();
      /// <summary>
      /// No bounds check, so an index outside fProp throws IndexOutOfRangeException; check
      /// file-supplied indices with IsPropIndex first.
      /// </summary>
      private MEProp.TMEProp Get(int index) => fProp[index];

      private void Put(int index, MEProp.TMEProp prop) => fProp[index] = prop;

      private void InitializeProp(int maxPropIndex)
      {
        // Array.Resize keeps existing elements, so the loop nulls every slot to drop props from an
        // earlier read. For example, a last FIndex of 7 gives slots 0 to 7.
        Array.Resize(ref fProp, maxPropIndex + 1);
        for (int propIndex = 0; propIndex <= fProp.Length - 1; propIndex++)
        {
          fProp[propIndex] = null;
        }
      }

      private bool IsPropIndex(int index) => index >= 0 && index < fProp.Length;

      private MEProp.TMEProp GetPropFromVisibleIndex(int visibleIndex)
      {
        // Out-of-range visible or prop indices yield null, so PropLoc readers quietly skip those
        // entries.
        if (visibleIndex < 0 || visibleIndex >= fVisibleIndices.Length) return null;
        int propIndex = fVisibleIndices[visibleIndex];
        if (!IsPropIndex(propIndex)) return null;
        MEProp.TMEProp prop = fProp[propIndex];
        return prop;
      }

      private void ReadPropTypes(MEReader.TMEReader mEReaderLayout)
      {
        MEReader.TSection tSection = mEReaderLayout.FindSection("PropType");
        if (MEReader.IsSectionEmpty(tSection)) return;

        List<MEReader.TDataItem> types = tSection.Data;
        // Sizes fProp from the last item's FIndex, so PropType data is taken to be in index order;
        // any larger index that appears earlier fails IsPropIndex and is dropped.
        InitializeProp(types[types.Count - 1].FIndex);

        MEReader.TSection tSectionNames = mEReaderLayout.FindSection("PropName");
        // Returning here leaves every slot null, so all later readers find no props.
        if (MEReader.IsSectionEmpty(tSectionNames)) return;

        int index;
        int nameIndex;
        for (int typeIndex = 0; typeIndex <= types.Count - 1; typeIndex++)
        {
          index = types[typeIndex].FIndex;
          nameIndex = types[typeIndex].AsInteger();
          // Because the nameIndex begign at 1
          MEReader.TDataItem tDataItem = tSectionNames.FindDataItemByIndex(nameIndex + 1);
          // If the name lookup fails, the slot stays null and the prop is skipped everywhere
          // afterward. For example, a type value of 2 takes its name from PropName item 3.
          if (tDataItem != null && IsPropIndex(index)) // Found
          {
            MEProp.TMEProp prop = new(tDataItem.AsString());
            fProp[index] = prop;
          }
        }
      }

      private void ReadPropText(MEReader.TMEReader mEReaderLayout)
      {
        MEReader.TSection tSection = mEReaderLayout.FindSection("PropText");
        if (MEReader.IsSectionEmpty(tSection)) return;

        int index;
        for (int i = 0; i <= tSection.Data.Count - 1; i++)
        {
          index = tSection.Data[i].FIndex;
          // Only props created by ReadPropTypes receive text; other indices are ignored.
          if (IsPropIndex(index) && fProp[index] != null)
            fProp[index].TextString = tSection.Data[i].AsString();
        }
      }

      private void ReadPropVisibleIndices(MEReader.TMEReader mEReaderLayout)
      {
        MEReader.TSection tSectionLocs = mEReaderLayout.FindSection("PropLocs");
        if (MEReader.IsSectionEmpty(tSectionLocs)) return;

        // The extra slot makes visible indices 1-based, with the i-th PropLocs item at i + 1. For
        // example, PropLocs FIndex values 5 and 9 give [0, 5, 9], so a PropLocLocation item with
        // FIndex 2 updates prop 9.
        Array.Resize(ref fVisibleIndices, tSectionLocs.Data.Count + 1);
        int index;
        for (int i = 0; i <= tSectionLocs.Data.Count - 1; i ++)
        {
          index = tSectionLocs.Data[i].FIndex;
          if (IsPropIndex(index) && fProp[index] != null)
            fProp[index].Visible = true;
          // The index is stored even when the prop is missing, which keeps visible numbering
          // aligned with PropLocs order; lookups through it then return null.
          fVisibleIndices[i + 1] = index;
        }
      }

      private void ReadPropLocations(MEReader.TMEReader mEReaderLayout)
      {
        MEReader.TSection tSection = mEReaderLayout.FindSection("PropLocLocation");
        if (MEReader.IsSectionEmpty(tSection)) return;

        int visibleIndex;
        for (int i = 0; i <= tSection.Data.Count - 1; i ++)
        {
          visibleIndex = tSection.Data[i].FIndex;
          MEProp.TMEProp prop = GetPropFromVisibleIndex(visibleIndex);
          if (prop != null)
            prop.Location = tSection.Data[i].AsCoordPoint();
        }
      }

      private void ReadPropRotations(MEReader.TMEReader mEReaderLayout)
      {
        MEReader.TSection tSection = mEReaderLayout.FindSection("PropLocRotation");
        if (MEReader.IsSectionEmpty(tSection)) return;

        int visibleIndex;
        for (int i = 0; i <= tSection.Data.Count - 1; i ++)
        {
          visibleIndex = tSection.Data[i].FIndex;
          MEProp.TMEProp prop = GetPropFromVisibleIndex(visibleIndex);
          if (prop != null)
            prop.Rotation = tSection.Data[i].AsInteger();
        }
      }

      private void ReadPropAttributes(MEReader.TMEReader mEReaderLayout)
      {
        MEReader.TSection tSection = mEReaderLayout.FindSection("PropLocAttributes");
        if (MEReader.IsSectionEmpty(tSection)) return;

        for (int i = 0; i <= tSection.Data.Count - 1; i ++)
        {
          int visibleIndex = tSection.Data[i].FIndex;
          MEProp.TMEProp prop = GetPropFromVisibleIndex(visibleIndex);
          if (prop == null) continue;
          prop.Attribute = tSection.Data[i].AsInteger();
          // This masked layer is replaced later if ReadPropLayer finds a PropLocAdvLayer entry for
          // the same visible index.
          int layer = prop.Attribute & cLayerMask;
          prop.Layer = layer;
        }
      }

      private void ReadPropHeight(MEReader.TMEReader mEReaderLayout)
      {
        MEReader.TSection tSection = mEReaderLayout.FindSection("PropLocHeight");
        if (MEReader.IsSectionEmpty(tSection)) return;

        int visibleIndex;
        for (int i = 0; i <= tSection.Data.Count - 1; i ++)
        {
          visibleIndex = tSection.Data[i].FIndex;
          MEProp.TMEProp prop = GetPropFromVisibleIndex(visibleIndex);
          if (prop != null)
            prop.Height = tSection.Data[i].AsInteger();
        }
      }

      private void ReadPropBoundingBox(MEReader.TMEReader mEReaderLayout)
      {
        MEReader.TSection tSection = mEReaderLayout.FindSection("PropLocExtrema");
        if (MEReader.IsSectionEmpty(tSection)) return;

        int visibleIndex = 0;
        for (int i = 0; i <= tSection.Data.Count - 1; i ++)
        {
          visibleIndex = tSection.Data[i].FIndex;
          MEProp.TMEProp prop = GetPropFromVisibleIndex(visibleIndex);
          if (prop != null)
            prop.BoundingBox = tSection.Data[i].AsRect();
        }
      }

      private void ReadPropStrokeWidth(MEReader.TMEReader mEReaderLayout)
      {
        MEReader.TSection tSection = mEReaderLayout.FindSection("PropLocStrokeWidth");
        if (MEReader.IsSectionEmpty(tSection)) return;

        int visibleIndex;
        for (int i = 0; i <= tSection.Data.Count - 1; i ++)
        {
          visibleIndex = tSection.Data[i].FIndex;
          MEProp.TMEProp prop = GetPropFromVisibleIndex(visibleIndex);
          if (prop != null)
            prop.StrokeWidth = tSection.Data[i].AsInteger();
        }
      }

      private void ReadPropFont(MEReader.TMEReader mEReaderLayout)
      {
        MEReader.TSection tSection = mEReaderLayout.FindSection("PropLocFont");
        if (MEReader.IsSectionEmpty(tSection)) return;

        int visibleIndex;
        for (int i = 0; i <= tSection.Data.Count - 1; i ++)
        {
          visibleIndex = tSection.Data[i].FIndex;
          MEProp.TMEProp prop = GetPropFromVisibleIndex(visibleIndex);
          if (prop != null)
            prop.FontId = tSection.Data[i].AsInteger();
        }
      }

      private void ReadPropLayer(MEReader.TMEReader mEReaderLayout)
      {
        MEReader.TSection tSection = mEReaderLayout.FindSection("PropLocAdvLayer");
        if (MEReader.IsSectionEmpty(tSection)) return;

        int visibleIndex;
        for (int i = 0; i <= tSection.Data.Count - 1; i ++)
        {
          visibleIndex = tSection.Data[i].FIndex;
          MEProp.TMEProp prop = GetPropFromVisibleIndex(visibleIndex);
          if (prop != null)
            prop.Layer = tSection.Data[i].AsInteger();
        }
      }

      /// <summary>
      /// Returns a reference to the field, so callers index through the struct without copying it;
      /// both Items[i] and this[i] read and write fProp through Get and Put.
      /// </summary>
      public ref _Items Items => ref items;
      private _Items items;

      public MEProp.TMEProp this[int index] { get => Get(index); set => Put(index, value); }

      public struct _Items
      {
        /// <summary>
        /// The owning instance, so the struct's indexer reaches the same fProp array.
        /// </summary>
        private readonly TMEPropDefs outer;

        public _Items(TMEPropDefs outer) => this.outer = outer;
        public MEProp.TMEProp this[int index] { get => outer.Get(index); set => outer.Put(index, value); }
      }

      protected void TMEPropDefsInit()
      {
        // Called from the constructor; until then outer is null and indexing through Items would
        // throw NullReferenceException.
        items = new _Items(this);
      }
    }
  }
}
