/*
 * Wraps the layer record Basic.TV7_Layer in a struct with the same layout, so that PCB layers can
 * be built, classified, compared, named and converted. A layer uses one of two encodings. Fixed
 * layers store a TV6_Layer value as the ID with Flags 0. Extended numbered layers store the number
 * as the ID with a type marker in Flags or Family, and family layers stand for a whole group.
 * Factories such as SignalLayer, MechanicalLayer and CoverlayOutlineLayer pick the encoding from
 * the index, and the Is* predicates recognise both. LayerPartition, Number, ToInt24 and
 * Safe_V6_Layer build on those predicates. Equality and hashing read only Value.ID, so every Is*
 * test that compares against a freshly built layer depends on that field alone.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Melnotro.Edp.Interfaces;
using e = RT_PCB.LayerSets;

namespace RT_PCB
{
    /// <summary>
    /// Explicit layout with the single field at offset 0 gives the wrapper the same bytes as
    /// Basic.TV7_Layer, so it can stand wherever that record is stored.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Pack = 1)]
    public struct TV7_LayerWrapper
    {
        /// <summary>
        /// The whole state of a layer. Every predicate reads sub-fields of this record (ID, Ord,
        /// Flags, Family, Genus, Species), while the equality operators and GetHashCode look only
        /// at ID.
        /// </summary>
        [FieldOffset(0)]
        public Basic.TV7_Layer Value;

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public TV7_LayerWrapper(Basic.TV7_Layer value)
        {
            // Assigning to this goes through the implicit operator from Basic.TV7_Layer, so the
            // constructor and the conversion give the same bytes.
            this = (TV7_LayerWrapper)value;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public TV7_LayerWrapper(TLayerPartition value)
        {
            // Goes through the TLayerPartition conversion. A range partition such as eMidLayers
            // therefore gives the matching family layer rather than a numbered layer, and an
            // unlisted partition gives NoLayer.
            this = (TV7_LayerWrapper)value;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static implicit operator TV7_LayerWrapper(Basic.TV7_Layer a)
        {
            // Copies the record into Value; the reverse operator below hands Value back unchanged.
            return new TV7_LayerWrapper { Value = a };
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static implicit operator Basic.TV7_Layer(TV7_LayerWrapper a)
        {
            return a.Value;
        }

        public static bool operator !=(TV7_LayerWrapper a, TV7_LayerWrapper b)
        {
            // Equality and inequality compare only Value.ID, and Flags, Species and the other
            // sub-fields take no part; GetHashCode hashes the same field.
            return a.Value.ID != b.Value.ID;
        }

        public static bool operator !=(TV7_LayerWrapper a, TLayerConstant b)
        {
            // The constant is first converted through the TLayerConstant operator. cIgnoreLayer
            // and any unlisted constant therefore compare equal to NoLayer.
            return a != (TV7_LayerWrapper)b;
        }

        public static bool operator ==(TV7_LayerWrapper a, TV7_LayerWrapper b)
        {
            return a.Value.ID == b.Value.ID;
        }

        public static bool operator ==(TV7_LayerWrapper a, TLayerConstant b)
        {
            return a == (TV7_LayerWrapper)b;
        }

        public bool Equals(TV7_LayerWrapper other)
        {
            return this == other;
        }

        public override bool Equals(object obj)
        {
            // Only a boxed TV7_LayerWrapper can be equal here. A boxed Basic.TV7_Layer or constant
            // returns false even where == would match after conversion.
            if (obj is TV7_LayerWrapper)
            {
                TV7_LayerWrapper a = (TV7_LayerWrapper)obj;
                return Equals(a);
            }

            return false;
        }

        /// <summary>
        /// Builds a display name from two callbacks: baseNames gives the text for a partition and
        /// familyNames the text for a family constant. Family layers print the family name alone,
        /// or an empty string when familyNames is null. Numbered layers append a number to their
        /// partition text. The coverlay checks come before the mechanical check because coverlay
        /// outline layers also pass IsMechanicalLayer.
        /// </summary>
        public static string LayerToString(TV7_LayerWrapper l, TLayerPartitionToStringFunction baseNames, TLayerConstantToStringFunction familyNames = null)
        {
            string s = "";

            //Note: for family layers -- do not print the numbers, e.g. print "Mid Layer" not "Mid Layer 1", because the dialogs do not use numbers in the 
            //      general layer name.

            if (l.IsFamilyLayer())
            {
                if (familyNames != null)
                {
                    // Electrical is tested first. Each Is*Family compares the ID with one freshly
                    // built family, and a family that none of them recognises leaves s empty.
                    if (l.IsElectricalLayerFamily())
                        s = familyNames(TLayerConstant.cElectricalLayers);
                    else if (l.IsDielectricLayerFamily())
                        s = familyNames(TLayerConstant.cDielectricLayers);
                    else if (l.IsMechanicalLayerFamily())
                        s = familyNames(TLayerConstant.cMechanicalLayers);
                    else if (l.IsInternalPlaneLayerFamily())
                        s = familyNames(TLayerConstant.cInternalPlaneLayers);
                    else if (l.IsSignalLayerFamily())
                        s = familyNames(TLayerConstant.cSignalLayers);
                    else if (l.IsAllLayerFamily())
                        s = familyNames(TLayerConstant.cAllLayers);
                    else if (l.IsMidLayerFamily())
                        s = familyNames(TLayerConstant.cV7_MidLayers);
                }
            }
            else if (l.IsCoverlayOutlineTopLayer())
            {
                // Prints the zero-based substack index plus one. CoverlayOutlineLayer(3, true)
                // reads back as substack 3 here, so its label ends in 4.
                s = baseNames(TLayerPartition.eTopCoverlayOutlineLayers) + (l.GetCoverlayOutlineSubstackIndex()+1).ToString();
            }
            else if (l.IsCoverlayOutlineBottomLayer())
            {
                s = baseNames(TLayerPartition.eBottomCoverlayOutlineLayers) + (l.GetCoverlayOutlineSubstackIndex()+1).ToString();
            }
            else if (l.IsMechanicalLayer())
            {
                    s = baseNames(TLayerPartition.eMechanicalLayers) + l.Number().ToString();
            }
            else if (l.IsDielectricLayer() && !(l.IsSolderMaskLayer()))
            {
                    // Solder masks pass IsDielectricLayer too. They are kept out of this branch
                    // and fall to the last branch, which names them by their own partition with no
                    // number.
                    s = baseNames(TLayerPartition.eMidDielectricLayers) + l.Number().ToString();
            }
            else if (l.IsMidLayer())
            {
                    // Signal numbering puts TopLayer at 1 and MidLayer(k) at SignalLayer(k + 1),
                    // so subtracting 1 turns the signal number back into the mid-layer number. A
                    // Number() of 6 prints 5.
                    s = baseNames(TLayerPartition.eMidLayers) + (l.Number() - 1).ToString();
            }
            else if (l.IsInternalPlaneLayer())
            {
                    s = baseNames(TLayerPartition.eInternalPlaneLayers) + l.Number().ToString();
            }
            else
            {
                // Top and bottom layers, solder masks, overlays, paste and misc layers use the
                // partition text with no number appended.
                s = baseNames(l.LayerPartition());
            }

            return s;
        }

        public string ToConciseString()
        {
            // No family callback is passed, so a family layer renders as an empty string.
            return LayerToString(this, h.LayerPartitionToConciseString);
        }

		// Top-side layer types include paste and solder mask layers.
		public bool IsTopSideLayer()
		{
			// The top coverlay outline layers count as top side as well; other mechanical layers
			// do not.
			return IsTopLayer() || IsTopOverlay() || IsTopPaste() || IsTopSolder() || IsCoverlayOutlineTopLayer();
		}

		// Bottom-side layer types include paste and solder mask layers.
		public bool IsBottomSideLayer()
		{
            return IsBottomLayer() || IsBottomOverlay() || IsBottomPaste() || IsBottomSolder() || IsCoverlayOutlineBottomLayer();
		}

        /// <summary>
        /// Maps the layer to one coarse partition. Numbered layers of one kind share a range
        /// partition (eMidLayers, eInternalPlaneLayers, eMechanicalLayers, eMidDielectricLayers),
        /// so Number() is needed to tell them apart. The order of tests matters: coverlay is tested
        /// before the general mechanical test that it also passes. A layer that no branch
        /// recognises stays eV7_NoLayer.
        /// </summary>
        public TLayerPartition LayerPartition()
        {
            TLayerPartition result = TLayerPartition.eV7_NoLayer;

            if (IsElectricalLayer())
            {
                // Top and bottom get their own partitions, while every other signal layer, fixed
                // or extended, shares eMidLayers.
                if (IsSignalLayer())
                {
                    if (IsTopLayer())
                        result = TLayerPartition.eV7_TopLayer;
                    else if (IsBottomLayer())
                        result = TLayerPartition.eV7_BottomLayer;
                    else
                        result = TLayerPartition.eMidLayers;
                }
                else if (IsInternalPlaneLayer())
                    result = TLayerPartition.eInternalPlaneLayers;
            }
            else if (IsCoverlayOutlineTopLayer())
            {
                result = TLayerPartition.eTopCoverlayOutlineLayers;
            }
            else if (IsCoverlayOutlineBottomLayer())
            {
                result = TLayerPartition.eBottomCoverlayOutlineLayers;
            }
            else if (IsMechanicalLayer())
            {
                result = TLayerPartition.eMechanicalLayers;
            }
            else if (IsDielectricLayer())
            {
                // IsDielectricLayer includes both solder masks, so they are split off here into
                // their fixed partitions before the numbered dielectric range.
                if (IsTopSolder())
                    result = TLayerPartition.eV7_TopSolder;
                else if (IsBottomSolder())
                    result = TLayerPartition.eV7_BottomSolder;
                else
                    result = TLayerPartition.eMidDielectricLayers;
            }
            else if (IsMiscLayer())
            {

                // With Flags 0 the ID is read as a TV6_Layer and mapped case by case; an ID that
                // is not listed leaves eV7_NoLayer.
                if (Value.Flags == 0)
                {
                    switch ((TV6_Layer)Value.ID)
                    {
                        case TV6_Layer.eV6_TopOverlay: result = TLayerPartition.eV7_TopOverlay; break;
                        case TV6_Layer.eV6_BottomOverlay: result = TLayerPartition.eV7_BottomOverlay; break;
                        case TV6_Layer.eV6_TopPaste: result = TLayerPartition.eV7_TopPaste; break;
                        case TV6_Layer.eV6_BottomPaste: result = TLayerPartition.eV7_BottomPaste; break;
                        case TV6_Layer.eV6_DrillGuide: result = TLayerPartition.eV7_DrillGuide; break;
                        case TV6_Layer.eV6_KeepOutLayer: result = TLayerPartition.eV7_KeepOutLayer; break;
                        case TV6_Layer.eV6_DrillDrawing: result = TLayerPartition.eV7_DrillDrawing; break;
                        case TV6_Layer.eV6_MultiLayer: result = TLayerPartition.eV7_MultiLayer; break;
                        case TV6_Layer.eV6_ConnectLayer: result = TLayerPartition.eV7_ConnectLayer; break;
                        case TV6_Layer.eV6_BackGroundLayer: result = TLayerPartition.eV7_BackGroundLayer; break;
                        case TV6_Layer.eV6_DRCErrorLayer: result = TLayerPartition.eV7_DRCErrorLayer; break;
                        case TV6_Layer.eV6_HighlightLayer: result = TLayerPartition.eV7_HighlightLayer; break;
                        case TV6_Layer.eV6_GridColor1: result = TLayerPartition.eV7_GridColor1; break;
                        case TV6_Layer.eV6_GridColor10: result = TLayerPartition.eV7_GridColor10; break;
                        case TV6_Layer.eV6_PadHoleLayer: result = TLayerPartition.eV7_PadHoleLayer; break;
                        case TV6_Layer.eV6_ViaHoleLayer: result = TLayerPartition.eV7_ViaHoleLayer; break;
                        default: break;
                    }
                }
                else
                {
                    // Otherwise the low byte of the ID is taken as the partition value itself, and
                    // the byte cast drops any higher ID bits.
                    result = (TLayerPartition)(byte)Value.ID;
                }
            }
            else if (IsNoLayer())
            {
                result = TLayerPartition.eV7_NoLayer;
            }
            return result;
        }

        /// <summary>
        /// True when the layer has an exact TV6_Layer counterpart. That covers each fixed partition
        /// listed, planes and mechanical layers numbered 1 to 16, and signal numbers 2 to 31. Every
        /// other partition falls out of the switch as false, among them dielectric, coverlay
        /// outline, pad master plot and DRC detail.
        /// </summary>
        public bool IsV6_Layer()
        {
            bool result = false;
            // LayerPartition() chooses the case. A layer it cannot classify lands on eV7_NoLayer
            // and therefore counts as a V6 layer.
            switch (LayerPartition())
            {
                case TLayerPartition.eV7_NoLayer:
                case TLayerPartition.eV7_TopLayer:
                case TLayerPartition.eV7_BottomLayer:
                case TLayerPartition.eV7_TopOverlay:
                case TLayerPartition.eV7_BottomOverlay:
                case TLayerPartition.eV7_TopPaste:
                case TLayerPartition.eV7_BottomPaste:
                case TLayerPartition.eV7_TopSolder:
                case TLayerPartition.eV7_BottomSolder:
                case TLayerPartition.eV7_DrillGuide:
                case TLayerPartition.eV7_KeepOutLayer:
                case TLayerPartition.eV7_DrillDrawing:
                case TLayerPartition.eV7_MultiLayer:
                case TLayerPartition.eV7_ConnectLayer:
                case TLayerPartition.eV7_BackGroundLayer:
                case TLayerPartition.eV7_DRCErrorLayer:
                case TLayerPartition.eV7_HighlightLayer:
                case TLayerPartition.eV7_GridColor1:
                case TLayerPartition.eV7_GridColor10:
                case TLayerPartition.eV7_PadHoleLayer:
                case TLayerPartition.eV7_ViaHoleLayer:
                    result = true;

                    break;

                case TLayerPartition.eInternalPlaneLayers:
                    result = (Number() >= 1) && (Number() <= 16);
                    break;

                case TLayerPartition.eMechanicalLayers:
                    result = (Number() >= 1) && (Number() <= 16);
                    break;

                case TLayerPartition.eMidLayers:
                    // Counted in signal numbers: 2 to 31 are MidLayer(1) to MidLayer(30), since
                    // MidLayer(k) is SignalLayer(k + 1).
                    result = (Number() >= 2) && (Number() <= 31);
                    break;
            }

            return result;
        }

        /// <summary>
        /// Linear scan using the ID-only ==. It returns true at the first match and false when the
        /// array is empty.
        /// </summary>
        public bool InA(params TV7_LayerWrapper[] layerArray)
        {
            bool result = true;

            for (int i = 0; i <= layerArray.Length - 1; ++i)
            {
                if (layerArray[i] == this)
                    return result;
            }
            result = false;
            return result;
        }

        public bool InSet(IPCB_LayerSet layerSet)
        {
            // A null set counts as containing every layer and returns true; otherwise
            // layerSet.Contains decides.
            bool result = true;

            if (layerSet == null)
                return result;

            result = layerSet.Contains(this);

            return result;
        }

        /// <summary>
        /// The TV6_Layer cast goes through Safe_V6_Layer, which clamps numbers outside the V6
        /// range. Without the IsV6_Layer test, mechanical layer 20 would clamp to eV6_Mechanical16
        /// and match a set holding Mechanical16.
        /// </summary>
        public bool InSet(TV6_LayerSet layerSet)
        {
            // its possible that an innocuous V7 layer (non-V6 layer)--> such as Top Solder will return TRUE -->
            // in this case --> make sure to mask against IsV6_Layer for correct results
            return (IsV6_Layer()) && (layerSet.ContainsValue((TV6_Layer)this));
        }

        //note: this function ignores Flags
        public bool InSet(TLayerPartition layerSet)
        {
            // Numbered layers share range partitions. Any mid layer matches eMidLayers, and any
            // mechanical layer outside the coverlay outline window matches eMechanicalLayers.
            return layerSet == LayerPartition();
        }

        //note: this function ignores Flags
        public bool InSet(TLayerPartitionSet layerSet)
        {
            // Same partition-level test, against a set of partitions.
            return layerSet.ContainsValue(this.LayerPartition());
        }

        public bool IsPasteMaskLayer()
        {
            return IsTopPaste() || IsBottomPaste();
        }

        public bool IsSolderMaskLayer()
        {
            return IsTopSolder() || IsBottomSolder();
        }

        /// <summary>
        /// Packs the layer into 24 bits. Bits 16 to 23 hold the kind (0 signal, 1 internal plane, 2
        /// mechanical, 3 misc, 4 dielectric, 128 family) and the low 16 bits hold Number(). An
        /// internal plane with Number() 3 gives 65536 + 3 = 65539, and CreateFromInt24(65539) reads
        /// back kind 1 and number 3 as InternalPlaneLayer(3). A layer that matches no branch
        /// encodes as 0, which decodes to NoLayer.
        /// </summary>
        public int ToInt24()
        {
            int result = 0;


            // When a layer passes several tests, branch order decides its kind: signal, plane and
            // mechanical win over misc, and misc wins over dielectric.
            if (IsSignalLayer())
                result = Number();
            else if (IsInternalPlaneLayer())
                result = 65536 + Number();
            else if (IsMechanicalLayer())
                result = 2 * 65536 + Number();
            else if (IsMiscLayer())
                result = 3 * 65536 + Number();
            else if (IsDielectricLayer())
                result = 4 * 65536 + Number();
            else if (IsFamilyLayer())
            {
                // Family codes 1 to 7 must match the cases of DoCreateFamily. A family that none
                // of these tests recognises keeps 0 and decodes as NoLayer.
                if (IsElectricalLayerFamily())
                    result = 128 * 65536 + 1;
                else if (IsMechanicalLayerFamily())
                    result = 128 * 65536 + 2;
                else if (IsInternalPlaneLayerFamily())
                    result = 128 * 65536 + 3;
                else if (IsSignalLayerFamily())
                    result = 128 * 65536 + 4;
                else if (IsAllLayerFamily())
                    result = 128 * 65536 + 5;
                else if (IsMidLayerFamily())
                    result = 128 * 65536 + 6;
                else if (IsDielectricLayerFamily())
                    result = 128 * 65536 + 7;
            }

            return result;
        }

        public static int MaxInt24()
        {
            // The largest value that fits the 24-bit code is 16777215. The family codes stay below
            // it, at most 128 * 65536 + 7 = 8388615.
            return ((1 << 24) - 1);
        }

        /// <summary>
        /// Inverse of ToInt24. Zero gives NoLayer; otherwise bits 16 to 23 pick the kind and the
        /// low 16 bits give the number. For example, 0x800005 has kind 128 and code 5 and gives
        /// AllLayerFamily. A kind outside 0 to 4 and 128 leaves the default-constructed wrapper. A
        /// number of 0 for a numbered kind reaches a factory that throws LayerException.
        /// </summary>
        static public TV7_LayerWrapper CreateFromInt24(int i)
        {
            // Turns the family code written by ToInt24 back into its family; codes outside 1 to 7
            // give NoLayer.
            TV7_LayerWrapper DoCreateFamily(int n1)
            {
                TV7_LayerWrapper R = TLayerPartition.eV7_NoLayer;

                switch (n1)
                {
                    case 1:
                        R = TV7_LayerWrapper.ElectricalLayerFamily();
                        break;
                    case 2:
                        R = TV7_LayerWrapper.MechanicalLayerFamily();
                        break;
                    case 3:
                        R = TV7_LayerWrapper.InternalPlaneLayerFamily();
                        break;
                    case 4:
                        R = TV7_LayerWrapper.SignalLayerFamily();
                        break;
                    case 5:
                        R = TV7_LayerWrapper.AllLayerFamily();
                        break;
                    case 6:
                        R = TV7_LayerWrapper.MidLayerFamily();
                        break;
                    case 7:
                        R = TV7_LayerWrapper.DielectricLayerFamily();
                        break;


                }

                return R;
            }

            TV7_LayerWrapper R = new TV7_LayerWrapper();
            // Zero is what ToInt24 writes for unrecognised layers. It is turned into NoLayer here
            // without reaching SignalLayer, which throws for number 0.
            if (i == 0)
                R = TLayerPartition.eV7_NoLayer;
            else
            {
                // The kind comes from bits 16 to 23 only, so bit 24, the save-format marker, is
                // ignored if it is still set.
                int n1 = i & 65535;
                switch ((i & 0xFF0000) >> 16)
                {
                    case 0:
                        R = SignalLayer((uint)n1);
                        break;
                    case 1:
                        R = InternalPlaneLayer((uint)n1);
                        break;
                    case 2:
                        R = MechanicalLayer((uint)n1);
                        break;
                    case 3:
                        // Misc layers store their partition ordinal as the number, so the low byte
                        // is converted through the TLayerPartition operator.
                        R = (TLayerPartition)(byte)n1;
                        break;

                    case 4:
                        R = DielectricLayer((uint)n1);
                        break;

                    case 128:
                        {
                            R = DoCreateFamily(n1);
                        }
                        break;
                }
            }
            return R;
        }

        static public TV7_LayerWrapper CreateFromOrd(int i)
        {
            TV7_LayerWrapper R = new TV7_LayerWrapper();
            // Sets only Ord on a default wrapper. A negative i wraps to a large uint.
            R.Value.Ord = (uint) i;
            return R;
        }

        public bool InSignalLayers()
        {
            // The In* methods from here on are plain aliases of the matching Is* predicates.
            return IsSignalLayer();
        }

        public bool InInternalPlanes()
        {
            return IsInternalPlaneLayer();
        }

        public bool InMechanicalLayers()
        {
            return IsMechanicalLayer();
        }

        public bool InElectricalLayers()
        {
            return IsElectricalLayer();
        }

        public bool InDielectricLayers()
        {
            return IsDielectricLayer();
        }

#pragma warning disable 0660, 0661

        public bool IsSignalLayer()
        {
            // A signal layer is either a fixed one (Flags 0 and an ID in
            // LayerSets.V6_SignalLayers) or an extended one marked by Flags 257, as SignalLayer
            // writes for numbers 32 to 65534. The family guard is needed because SignalLayerFamily
            // writes Flags 257 too; without it the family would count as a signal layer.
            return ! IsFamilyLayer() && 
                (
                    (Value.Flags == 0 && e.V6_SignalLayers.ContainsValue((TV6_Layer)Value.ID))
                    ||
                    (Value.Flags == 257)
                );

        }

        public bool IsInternalPlaneLayer()
        {
            // Same pattern with Flags 260. InternalPlaneLayer writes that value for numbers 17 to
            // 65535, and InternalPlaneLayerFamily writes it as well, hence the family guard.
            return ! IsFamilyLayer() && 
                (
                    (Value.Flags == 0 && e.V6_InternalPlanes.ContainsValue((TV6_Layer)Value.ID))
                    ||
                    (Value.Flags == 260));
        }

        public bool IsDielectricLayer()
        {
            // Flags 513, as DielectricLayer writes, or either solder mask. Callers that want only
            // numbered dielectric layers, such as LayerToString and LayerPartition, must exclude
            // the solder masks themselves.
            return ! IsFamilyLayer() && 
                (
                Value.Flags == 513 || IsSolderMaskLayer());
        }

		/// <summary>
		/// Any signal layer that is neither top nor bottom. This covers the fixed mid layers and
		/// also extended signal layers with Flags 257.
		/// </summary>
		public bool IsMidLayer()
		{
			bool result = false;
			if (IsSignalLayer())
			{
				if (IsTopLayer())
					return result;
				if (IsBottomLayer())
					return result;
				result = true;
			}
			return result;
		}

        public bool IsMechanicalLayer()
        {
            // Fixed V6 mechanical IDs with Flags 0, or Flags 1024. MechanicalLayerFamily also
            // writes 1024, hence the family guard.
            return ! IsFamilyLayer() && 
                (
                    (Value.Flags == 0 && e.V6_MechanicalLayers.ContainsValue((TV6_Layer)Value.ID))
                    ||
                    (Value.Flags == 1024));
        }

        public bool IsOverlayLayer()
        {
            return IsTopOverlay() || IsBottomOverlay();
        }

        public bool IsBoardWarehouseLayer()
        {
            // With Flags 0 the ID is compared in TV6_Layer enum order, so every value from
            // eV6_TopLayer through eV6_ConnectLayer qualifies, including those that lie between.
            // Other encodings qualify only as electrical or mechanical layers.
            bool result;
            if (Value.Flags == 0)
            {
                TV6_Layer layer = (TV6_Layer)Value.ID;

                result = ((layer >= TV6_Layer.eV6_TopLayer) && (layer <= TV6_Layer.eV6_ConnectLayer));
            }
            else
                result = IsElectricalLayer() || IsMechanicalLayer();

            return result;
        }

        public bool IsRouteGuideLayer()
        {
            // Compares by ID with extended mechanical layer 32767, the same value RouteGuideLayer
            // builds.
            return (this == MechanicalLayer(32767));
        }

        /// <summary>
        /// Partitions treated as not editable; built once and shared by every call of IsEditable.
        /// </summary>
        static private readonly TLayerPartitionSet IsEditable_nonEditable = new TLayerPartitionSet(TLayerPartition.eV7_NoLayer, TLayerPartition.eV7_ConnectLayer, 
			TLayerPartition.eV7_BackGroundLayer, TLayerPartition.eV7_DRCErrorLayer, TLayerPartition.eV7_DRCDetailLayer, TLayerPartition.eV7_HighlightLayer,
			TLayerPartition.eV7_GridColor1, TLayerPartition.eV7_GridColor10, TLayerPartition.eV7_PadHoleLayer, TLayerPartition.eV7_ViaHoleLayer,
			TLayerPartition.eV7_TopPadMasterPlot, TLayerPartition.eV7_BottomPadMasterPlot);

        public bool IsEditable()
        {
            // Goes through LayerPartition(), so all numbered layers of one range get the same
            // answer. A layer LayerPartition cannot classify maps to eV7_NoLayer and is therefore
            // not editable.
            return ! IsEditable_nonEditable.ContainsValue(this.LayerPartition());
        }

        public bool IsSystem()
        {
            // Membership of LayerPartition() in LayerSets.V7_SystemLayers, so the answer is per
            // partition, not per numbered layer.
            return e.V7_SystemLayers.ContainsValue(this.LayerPartition());
        }

#pragma warning restore 0660, 0661

        /// <summary>
        /// Upper bounds for the extended numbers the factories accept. 65535 is also the largest
        /// value the 16-bit number field of ToInt24 can hold.
        /// </summary>
        public static int MAX_MECHANICAL_LAYER()
        {
            return 65535;
        }

        public static int MAX_SIGNAL_LAYER()
        {
            // Also the number of BottomLayer: SignalLayer(65535) returns the fixed bottom layer,
            // and Number() forces 65535 for it.
            return 65535;
        }

        public static int MAX_INTERNAL_PLANE_LAYER()
        {
            return 65535;
        }

        public static int MAX_DIELECTRIC_LAYER()
        {
            return 65535; //empirically decided....
        }

        /// <summary>
        /// Gives 30 for mid layers, 16 for planes, 1024 for mechanical layers and 1 for every other
        /// partition. These limits are far below the MAX_* limits the factories check.
        /// </summary>
        public static int MaxNumber_S09(TLayerPartition layerType)
        {
            int result = 1;

            switch (layerType)
            {
                case TLayerPartition.eMidLayers:
                    result = 30;
                    break;
                case TLayerPartition.eInternalPlaneLayers:
                    result = 16;
                    break;
                case TLayerPartition.eMechanicalLayers:
                    result = 1024;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Builds a layer from a partition and a number. Only the mid, plane and mechanical
        /// partitions use number, and for mid layers it is the mid index: Factory(eMidLayers, 1) is
        /// MidLayer1, signal number 2. A number out of a factory's range throws LayerException, and
        /// a negative number wraps to a large uint and throws too.
        /// </summary>
        public static TV7_LayerWrapper Factory(TLayerPartition layerType, int number)
        {
            TV7_LayerWrapper result;

            switch (layerType)
            {
                case TLayerPartition.eMidLayers:
                    result = TV7_LayerWrapper.MidLayer((uint)number);
                    break;
                case TLayerPartition.eInternalPlaneLayers:
                    result = TV7_LayerWrapper.InternalPlaneLayer((uint)number);
                    break;
                case TLayerPartition.eMechanicalLayers:
                    result = TV7_LayerWrapper.MechanicalLayer((uint)number);
                    break;
                default:
                    // The other partitions convert directly. Range partitions not listed above,
                    // such as eMidDielectricLayers, become their family layer and ignore number.
                    result = (TV7_LayerWrapper)layerType;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Family and Genus 255 with Species 0. Species 0 is what IsFamilyLayer tests, so this
        /// value counts as a family layer.
        /// </summary>
        static public TV7_LayerWrapper AllLayers()
        {
            TV7_LayerWrapper R = new TV7_LayerWrapper();

            R.Value.Family = 255;
            R.Value.Genus = 255;
            R.Value.Species = 0;


            return R;
        }

        static public TV7_LayerWrapper AllLayerFamily()
        {
            return (TV7_LayerWrapper) AllLayers();
        }

        /// <summary>
        /// Families are told apart only by ID under ==. Each Is*Family builds its family afresh and
        /// compares, so two builders that gave the same ID would be indistinguishable.
        /// </summary>
        static public TV7_LayerWrapper ElectricalLayerFamily()
        {
            TV7_LayerWrapper R = new TV7_LayerWrapper();

            R.Value.Ord = 0;
            R.Value.Family = 1;

            return R;

        }


        static public TV7_LayerWrapper DielectricLayerFamily()
        {
            TV7_LayerWrapper R = new TV7_LayerWrapper();

            R.Value.Ord = 0;
            R.Value.Family = 2;

            return R;

        }


        static public TV7_LayerWrapper SignalLayerFamily()
        {
            TV7_LayerWrapper R = new TV7_LayerWrapper();

            R.Value.Ord = 0;
            // Flags 257 is also the marker of extended signal layers, which is why IsSignalLayer
            // has to exclude family layers explicitly.
            R.Value.Flags = 257;

            return R;

        }


        static public TV7_LayerWrapper InternalPlaneLayerFamily()
        {
            TV7_LayerWrapper R = new TV7_LayerWrapper();

            R.Value.Ord = 0;
            R.Value.Flags = 260;

            return R;

        }


        static public TV7_LayerWrapper MechanicalLayerFamily()
        {
            TV7_LayerWrapper R = new TV7_LayerWrapper();

            R.Value.Ord = 0;
            R.Value.Flags = 1024;

            return R;

        }


        static public TV7_LayerWrapper MidLayerFamily()
        {
            TV7_LayerWrapper R = new TV7_LayerWrapper();

            R.Value.Ord = 0;
            // Flags 258, distinct from the 257 that SignalLayer writes for extended signal layers.
            R.Value.Flags = 258;

            return R;
        }

        public bool IsAllLayerFamily()
        {
            // AllLayerFamily builds the same value as AllLayers, so this test is true for
            // AllLayers as well.
            return this == AllLayerFamily();
        }

        public bool IsSignalLayerFamily()
        {
            return this == SignalLayerFamily();
        }

        public bool IsInternalPlaneLayerFamily()
        {
            return this == InternalPlaneLayerFamily();
        }

        public bool IsMechanicalLayerFamily()
        {
            return this == MechanicalLayerFamily();
        }

        public bool IsElectricalLayerFamily()
        {
            return this == ElectricalLayerFamily();
        }

        public bool IsDielectricLayerFamily()
        {
            return this == DielectricLayerFamily();
        }

        public bool IsMidLayerFamily()
        {
            return this == MidLayerFamily();
        }

        /// <summary>
        /// Returns a fixed English label, or null when no branch applies. Coverlay outline layers
        /// are checked before the general mechanical test they also pass. Silkscreen, paste and
        /// solder masks are matched by LayerPartition() against the LayerSets collections.
        /// </summary>
        public string TypeString()
        {
            string result = null;

            if (IsSignalLayer())
                result = "Signal";
            else if (IsInternalPlaneLayer())
                result = "Internal Plane";
            else if (IsCoverlayOutlineLayer())
            {
                result = "Coverlay Outline";
            }
            else if (IsMechanicalLayer())
                result = "Mechanical";
            else if (InSet(e.V7_SilkscreenLayers))
                result = "Silk Screen";
            else if (InSet(e.V7_PasteMaskLayers))
                result = "Paste Mask";
            else if (InSet(e.V7_SolderMaskLayers))
                result = "Solder Mask";
            else if (IsDrillGuide())
                result = "Drill Guide";
            else if (IsKeepOutLayer())
                result = "Keep-Out";
            else if (IsDrillDrawing())
                result = "Drill Drawing";
            else if (IsMultiLayer())
                result = "Multi Layer";
            else if (IsConnectLayer())
                result = "Connections Layer";
            else if (IsDielectricLayer())
                result = "Dielectric";

            return result;
        }

        /// <summary>
        /// Returns the next level up in the layer hierarchy. Fixed mid layers go to MidLayerFamily,
        /// top and bottom to SignalLayerFamily, and planes and mechanical layers to their families.
        /// Families climb MidLayerFamily, SignalLayerFamily, ElectricalLayerFamily, AllLayers;
        /// InternalPlaneLayerFamily sits under ElectricalLayerFamily and MechanicalLayerFamily
        /// under AllLayers. The switch matches raw ID values first.
        /// </summary>
        public TV7_LayerWrapper Parent()
        {
            // NoLayer is returned when neither a literal case nor a default-branch test matches.
            TV7_LayerWrapper result = TLayerConstant.cNoLayer;

            switch (Value.ID)
            {
                case 0: // NoLayer
                    result = AllLayers();
                    break;

                case 1: // TopLayer
                case 32: // BottomLayer
                    result = SignalLayerFamily();
                    break;

                case 2: // MidLayer1
                case 3:
                case 4:
                case 5:
                case 6:
                case 7:
                case 8:
                case 9:
                case 10:
                case 11:
                case 12:
                case 13:
                case 14:
                case 15:
                case 16:
                case 17:
                case 18:
                case 19:
                case 20:
                case 21:
                case 22:
                case 23:
                case 24:
                case 25:
                case 26:
                case 27:
                case 28:
                case 29:
                case 30:
                case 31: // MidLayer30
                    result = MidLayerFamily();
                    break;

                case 33: // TopOverlay
                case 34: // BottomOverlay
                case 35: // TopPaste
                case 36: // BottomPaste
                case 37: // TopSolder
                case 38: // BottomSolder
                    result = AllLayers();
                    break;

                case 39: // InternalPlane1
                case 40:
                case 41:
                case 42:
                case 43:
                case 44:
                case 45:
                case 46:
                case 47:
                case 48:
                case 49:
                case 50:
                case 51:
                case 52:
                case 53:
                case 54: // InternalPlane16
                    result = InternalPlaneLayerFamily();
                    break;

                case 55: // DrillGuide
                case 56: // KeepOutLayer
                    result = AllLayers();
                    break;

                case 57: // Mechanical1
                case 58:
                case 59:
                case 60:
                case 61:
                case 62:
                case 63:
                case 64:
                case 65:
                case 66:
                case 67:
                case 68:
                case 69:
                case 70:
                case 71:
                case 72: // Mechanical16
                    result = MechanicalLayerFamily();
                    break;

                case 73: // DrillDrawing
                case 74: // MultiLayer
                case 75: // ConnectLayer
                case 76: // BackGroundLayer
                case 77: // DRCErrorLayer
                case 78: // HighlightLayer
                case 79: // GridColor1
                case 80: // GridColor10
                case 81: // PadHoleLayer
                case 82: // ViaHoleLayer
                    result = AllLayers();
                    break;

                // These literal IDs map families directly. The default branch repeats the same
                // family rules through the Is*Family predicates for family values whose ID
                // differs.
                case 0x01000000: // electrical layer family
                    result = AllLayers();
                    break;
                case 0x01010000: // signal layer family
                    result = ElectricalLayerFamily();
                    break;
                case 0x01020000: // mid layer family
                    result = SignalLayerFamily();
                    break;
                case 0x01040000: // internal plane family
                    result = ElectricalLayerFamily();
                    break;
                case 0x04000000: // mechanical layer family
                    result = AllLayers();
                    break;
                // The top of the hierarchy returns NoLayer, while case 0 sends NoLayer up to
                // AllLayers.
                case 0xFFFF0000: // all layers
                    result = NoLayer();
                    break;

                default:
                    {
                        // This branch catches extended layers and families with other IDs. The
                        // order matters: the top and bottom test must precede IsMidLayer, and the
                        // family tests must precede IsInternalPlaneLayer.
                        if (IsTopLayer() || IsBottomLayer())
                            result = SignalLayerFamily();
                        else if (IsMidLayer())
                            result = MidLayerFamily();
                        else if (IsMechanicalLayer())
                            result = MechanicalLayerFamily();


                        else if (IsElectricalLayerFamily())
                            result = AllLayers();
                        else if (IsSignalLayerFamily())
                            result = ElectricalLayerFamily();
                        else if (IsMidLayerFamily())
                            result = SignalLayerFamily();

                        else if (IsInternalPlaneLayerFamily())
                            result = ElectricalLayerFamily();
                        else if (IsMechanicalLayerFamily())
                            result = AllLayers();
                        else if (IsInternalPlaneLayer())
                            result = InternalPlaneLayerFamily();
                        else if (IsMiscLayer())
                            result = AllLayers();
                    }
                    break;
            }

            return result;
        }

		public bool IsOnSignalLayers()
		{
			return IsSignalLayer() || IsMultiLayer();
		}

        public bool IsTopOrBottomLayer()
        {
            return IsTopLayer() || IsBottomLayer();
        }

        public bool IsComponentLayer()
        {
            return IsTopOrBottomLayer();
        }

        /// <summary>
        /// A layer is a family when Species is 0, except NoLayer, which is excluded explicitly.
        /// IsSignalLayer, IsInternalPlaneLayer and IsMechanicalLayer rely on this to reject family
        /// values that share their Flags markers.
        /// </summary>
        public bool IsFamilyLayer()
        {
#pragma warning disable 0184
            return Value.Species == 0 && !IsNoLayer();
        }

        public bool IsMiscLayer()
        {
            // Family 0 is the test. Number() uses it to decide whether Ord must be converted from
            // a TV6_Layer value.
            return (Value.Family == 0);
        }

        public bool IsElectricalLayer()
        {
            return IsSignalLayer() || IsInternalPlaneLayer();
        }

        public bool InMultiLayers()
        {
            // The keep-out layer counts here along with the multi-layer itself.
            return IsMultiLayer() || IsKeepOutLayer();
        }

        /// <summary>
        /// Returns the 1-based number within the layer's kind, starting from Ord. When Family is 0,
        /// the mechanical, signal and plane branches convert Ord from a TV6_Layer value, as an
        /// offset from the first layer of the kind plus 1. Any other Family 0 layer returns its
        /// LayerPartition ordinal, which ToInt24 and CreateFromInt24 rely on.
        /// </summary>
        public int Number()
        {
            int result = (int)Value.Ord;
            // Only the low 16 bits of Ord form the number, matching the 16-bit number field of
            // ToInt24.
            result &= 65535;
            if (IsMiscLayer())
            {
                if ((IsMechanicalLayer()))
                {
                    // For example, an Ord of eV6_Mechanical1 + 4 gives mechanical number 5.
                    result = result - (int)TV6_Layer.eV6_Mechanical1 + 1;

                }
                else if (IsSignalLayer())
                {
                    // Forcing 65535 keeps Number() in step with SignalLayer(MAX_SIGNAL_LAYER()),
                    // which builds the bottom layer, instead of using its TV6 offset.
                    if (IsBottomLayer())
                        result = MAX_SIGNAL_LAYER();
                    else
                        result = result - (int) TV6_Layer.eV6_TopLayer + 1;

                }
                else if (IsInternalPlaneLayer())
                {
                    result = result - (int)TV6_Layer.eV6_InternalPlane1 + 1;
                }
                else
                    result = (int)LayerPartition();
            }
            return result;
        }

        /// <summary>
        /// Numbers 1 to 16 map onto fixed IDs: 5 gives eV6_Mechanical1 + 4. Numbers 17 to 65535
        /// store the number as the ID with Family 4. Zero and anything above 65535 throw
        /// LayerException. The route guide layer (32767) and the coverlay outline layers (from
        /// 64530) use the second form.
        /// </summary>
        static public TV7_LayerWrapper MechanicalLayer(ulong index)
        {
            TV7_LayerWrapper R = new TV7_LayerWrapper();

            if ((index >= 1) && (index <= 16))
            {
                R.Value.ID = (uint)TV6_Layer.eV6_Mechanical1 + ((uint) index - 1);
            }
            else if ((index > 0) && (index <= (ulong) MAX_MECHANICAL_LAYER()))
            {
                R.Value.ID =  (uint)index;
                R.Value.Family = 4;
            }
            else
                throw new LayerException("Creating MechanicalLayer(" + index.ToString() + ")");

            return R;
        }

        /// <summary>
        /// Picks the encoding by number. 1 is the fixed top layer and 65535 the fixed bottom layer.
        /// 2 to 31 are fixed mid layers at eV6_MidLayer1 + (index - 2). 32 to 65534 become an
        /// extended layer with Flags 257.
        /// </summary>
        static public TV7_LayerWrapper SignalLayer(ulong index)
        {

            TV7_LayerWrapper R = new TV7_LayerWrapper();

            if (index == 1)
            {
                R.Value.ID = (uint)TV6_Layer.eV6_TopLayer;
            }
            else if (index == (ulong)MAX_SIGNAL_LAYER())
            {
                R.Value.ID = (uint)TV6_Layer.eV6_BottomLayer;
            }
            else if ((index-1 >= 1) && (index-1 <= 30))
            {
                R.Value.ID = (uint)TV6_Layer.eV6_MidLayer1 + ((uint)index - 2);
                
            }
            else if ((index > 0) && (index <= (ulong) MAX_SIGNAL_LAYER()))
            {
                // Numbers 32 to 65534 arrive here and keep the number itself as the ID.
                R.Value.ID = (uint)index;
                R.Value.Flags = 257;
            }
            else
                throw new LayerException("Creating SignalLayer(" + index.ToString() + ")");

            return R;
        }

        /// <summary>
        /// Every dielectric number from 1 to 65535 uses the extended form, the number as the ID
        /// with Flags 513. There is no fixed form, so IsV6_Layer is false for these layers. Zero
        /// and larger values throw LayerException.
        /// </summary>
        static public TV7_LayerWrapper DielectricLayer(ulong index)
        {
            TV7_LayerWrapper R = new TV7_LayerWrapper();

            if ((index > 0) && (index <= (ulong) MAX_DIELECTRIC_LAYER()))
            {
                R.Value.ID = (uint)index;
                R.Value.Flags = 513;
            }
            else
                throw new LayerException(String.Format("Creating DielectricLayer({0})", index));

            return R;
        }

        /// <summary>
        /// Mid layer k is signal number k + 1. MidLayer(30) is the last fixed mid layer,
        /// MidLayer(31) becomes extended signal layer 32, and MidLayer(65534) is
        /// SignalLayer(65535), the bottom layer.
        /// </summary>
        static public TV7_LayerWrapper MidLayer(ulong index)
        {
            return  SignalLayer(index + 1);
        }

        /// <summary>
        /// 1 to 16 map to eV6_InternalPlane1 + (index - 1), and 17 to 65535 store the number as the
        /// ID with Flags 260. Zero and larger values throw LayerException.
        /// </summary>
        static public TV7_LayerWrapper InternalPlaneLayer(ulong index)
        {
            TV7_LayerWrapper R = new TV7_LayerWrapper();

            if ((index >= 1) && (index <= 16))
            {
                R.Value.ID = (uint)TV6_Layer.eV6_InternalPlane1 + ((uint) index - 1);
            }
            else if ((index > 0) && (index <= (ulong) MAX_INTERNAL_PLANE_LAYER()))
            {
                R.Value.ID = (uint) index;
                R.Value.Flags = 260;
            }
            else
                throw new LayerException("Creating InternalPlaneLayer(" + index.ToString() + ")");
            return R;
        }

        static public TV7_LayerWrapper RouteGuideLayer()
        {
            return MechanicalLayer(32767);
        }

        //implicit casts TLayerConstant to TV7_LayerWrapper
        public static implicit operator TV7_LayerWrapper(TLayerConstant a)
        {
            // Maps each constant to the builder for that layer, and the family constants to the
            // family layers. cIgnoreLayer becomes NoLayer, as does any constant not listed.
            switch (a)
            {
                case TLayerConstant.cNoLayer: return NoLayer();
                case TLayerConstant.cIgnoreLayer: return IgnoreLayer();
                case TLayerConstant.cTopLayer: return TopLayer();
                case TLayerConstant.cMidLayer1: return MidLayer1();
                case TLayerConstant.cMidLayer2: return MidLayer2();
                case TLayerConstant.cMidLayer3: return MidLayer3();
                case TLayerConstant.cMidLayer4: return MidLayer4();
                case TLayerConstant.cMidLayer5: return MidLayer5();
                case TLayerConstant.cMidLayer6: return MidLayer6();
                case TLayerConstant.cMidLayer7: return MidLayer7();
                case TLayerConstant.cMidLayer8: return MidLayer8();
                case TLayerConstant.cMidLayer9: return MidLayer9();
                case TLayerConstant.cMidLayer10: return MidLayer10();
                case TLayerConstant.cMidLayer11: return MidLayer11();
                case TLayerConstant.cMidLayer12: return MidLayer12();
                case TLayerConstant.cMidLayer13: return MidLayer13();
                case TLayerConstant.cMidLayer14: return MidLayer14();
                case TLayerConstant.cMidLayer15: return MidLayer15();
                case TLayerConstant.cMidLayer16: return MidLayer16();
                case TLayerConstant.cMidLayer17: return MidLayer17();
                case TLayerConstant.cMidLayer18: return MidLayer18();
                case TLayerConstant.cMidLayer19: return MidLayer19();
                case TLayerConstant.cMidLayer20: return MidLayer20();
                case TLayerConstant.cMidLayer21: return MidLayer21();
                case TLayerConstant.cMidLayer22: return MidLayer22();
                case TLayerConstant.cMidLayer23: return MidLayer23();
                case TLayerConstant.cMidLayer24: return MidLayer24();
                case TLayerConstant.cMidLayer25: return MidLayer25();
                case TLayerConstant.cMidLayer26: return MidLayer26();
                case TLayerConstant.cMidLayer27: return MidLayer27();
                case TLayerConstant.cMidLayer28: return MidLayer28();
                case TLayerConstant.cMidLayer29: return MidLayer29();
                case TLayerConstant.cMidLayer30: return MidLayer30();
                case TLayerConstant.cBottomLayer: return BottomLayer();
                case TLayerConstant.cTopOverlay: return TopOverlay();
                case TLayerConstant.cBottomOverlay: return BottomOverlay();
                case TLayerConstant.cTopPaste: return TopPaste();
                case TLayerConstant.cBottomPaste: return BottomPaste();
                case TLayerConstant.cTopSolder: return TopSolder();
                case TLayerConstant.cBottomSolder: return BottomSolder();
                case TLayerConstant.cInternalPlane1: return InternalPlaneLayer(1);
                case TLayerConstant.cInternalPlane2: return InternalPlaneLayer(2);
                case TLayerConstant.cInternalPlane3: return InternalPlaneLayer(3);
                case TLayerConstant.cInternalPlane4: return InternalPlaneLayer(4);
                case TLayerConstant.cInternalPlane5: return InternalPlaneLayer(5);
                case TLayerConstant.cInternalPlane6: return InternalPlaneLayer(6);
                case TLayerConstant.cInternalPlane7: return InternalPlaneLayer(7);
                case TLayerConstant.cInternalPlane8: return InternalPlaneLayer(8);
                case TLayerConstant.cInternalPlane9: return InternalPlaneLayer(9);
                case TLayerConstant.cInternalPlane10: return InternalPlaneLayer(10);
                case TLayerConstant.cInternalPlane11: return InternalPlaneLayer(11);
                case TLayerConstant.cInternalPlane12: return InternalPlaneLayer(12);
                case TLayerConstant.cInternalPlane13: return InternalPlaneLayer(13);
                case TLayerConstant.cInternalPlane14: return InternalPlaneLayer(14);
                case TLayerConstant.cInternalPlane15: return InternalPlaneLayer(15);
                case TLayerConstant.cInternalPlane16: return InternalPlaneLayer(16);
                case TLayerConstant.cDrillGuide: return DrillGuide();
                case TLayerConstant.cKeepOutLayer: return KeepOutLayer();
                case TLayerConstant.cMechanical1: return MechanicalLayer(1);
                case TLayerConstant.cMechanical2: return MechanicalLayer(2);
                case TLayerConstant.cMechanical3: return MechanicalLayer(3);
                case TLayerConstant.cMechanical4: return MechanicalLayer(4);
                case TLayerConstant.cMechanical5: return MechanicalLayer(5);
                case TLayerConstant.cMechanical6: return MechanicalLayer(6);
                case TLayerConstant.cMechanical7: return MechanicalLayer(7);
                case TLayerConstant.cMechanical8: return MechanicalLayer(8);
                case TLayerConstant.cMechanical9: return MechanicalLayer(9);
                case TLayerConstant.cMechanical10: return MechanicalLayer(10);
                case TLayerConstant.cMechanical11: return MechanicalLayer(11);
                case TLayerConstant.cMechanical12: return MechanicalLayer(12);
                case TLayerConstant.cMechanical13: return MechanicalLayer(13);
                case TLayerConstant.cMechanical14: return MechanicalLayer(14);
                case TLayerConstant.cMechanical15: return MechanicalLayer(15);
                case TLayerConstant.cMechanical16: return MechanicalLayer(16);
                case TLayerConstant.cDrillDrawing: return DrillDrawing();
                case TLayerConstant.cMultiLayer: return MultiLayer();
                case TLayerConstant.cConnectLayer: return ConnectLayer();
                case TLayerConstant.cBackGroundLayer: return BackGroundLayer();
                case TLayerConstant.cDRCErrorLayer: return DRCErrorLayer();
                case TLayerConstant.cDRCDetailLayer: return DRCDetailLayer();
                case TLayerConstant.cHighlightLayer: return HighlightLayer();
                case TLayerConstant.cGridColor1: return GridColor1();
                case TLayerConstant.cGridColor10: return GridColor10();
                case TLayerConstant.cPadHoleLayer: return PadHoleLayer();
                case TLayerConstant.cViaHoleLayer: return ViaHoleLayer();

                case TLayerConstant.cSignalLayers: return SignalLayerFamily();
                case TLayerConstant.cInternalPlaneLayers: return InternalPlaneLayerFamily();
                case TLayerConstant.cMechanicalLayers: return MechanicalLayerFamily();
                case TLayerConstant.cElectricalLayers: return ElectricalLayerFamily();
                case TLayerConstant.cDielectricLayers: return DielectricLayerFamily();
                case TLayerConstant.cAllLayers: return AllLayers();
                case TLayerConstant.cV7_MidLayers: return MidLayerFamily();

                case TLayerConstant.cTopPadMasterPlot: return TopPadMasterPlot();
                case TLayerConstant.cBottomPadMasterPlot: return BottomPadMasterPlot();

                default: return NoLayer();
            }

        }


        //implicit casts TLayerPartition to TV7_LayerWrapper
        public static implicit operator TV7_LayerWrapper(TLayerPartition a)
        {
            // Fixed partitions map to their layer. Range partitions carry no number and map to a
            // family: eMidLayers to MidLayerFamily, both coverlay outline partitions to
            // MechanicalLayerFamily, eMidDielectricLayers to DielectricLayerFamily. Converting
            // LayerPartition() back through this operator therefore loses the number of any
            // numbered layer.
            switch (a)
            {
                case TLayerPartition.eV7_NoLayer: return NoLayer();
                case TLayerPartition.eV7_TopLayer: return TopLayer();
                case TLayerPartition.eMidLayers: return MidLayerFamily();
                case TLayerPartition.eV7_BottomLayer: return BottomLayer();
                case TLayerPartition.eV7_TopOverlay: return TopOverlay();
                case TLayerPartition.eV7_BottomOverlay: return BottomOverlay();
                case TLayerPartition.eV7_TopPaste: return TopPaste();
                case TLayerPartition.eV7_BottomPaste: return BottomPaste();
                case TLayerPartition.eV7_TopSolder: return TopSolder();
                case TLayerPartition.eV7_BottomSolder: return BottomSolder();
                case TLayerPartition.eInternalPlaneLayers: return InternalPlaneLayerFamily();
                case TLayerPartition.eV7_DrillGuide: return DrillGuide();
                case TLayerPartition.eV7_KeepOutLayer: return KeepOutLayer();
                case TLayerPartition.eMechanicalLayers: return MechanicalLayerFamily();
                case TLayerPartition.eTopCoverlayOutlineLayers: return MechanicalLayerFamily();
                case TLayerPartition.eBottomCoverlayOutlineLayers: return MechanicalLayerFamily();
                case TLayerPartition.eV7_DrillDrawing: return DrillDrawing();
                case TLayerPartition.eV7_MultiLayer: return MultiLayer();
                case TLayerPartition.eV7_ConnectLayer: return ConnectLayer();
                case TLayerPartition.eV7_BackGroundLayer: return BackGroundLayer();
                case TLayerPartition.eV7_DRCErrorLayer: return DRCErrorLayer();
                case TLayerPartition.eV7_DRCDetailLayer: return DRCDetailLayer();
                case TLayerPartition.eV7_HighlightLayer: return HighlightLayer();
                case TLayerPartition.eV7_GridColor1: return GridColor1();
                case TLayerPartition.eV7_GridColor10: return GridColor10();
                case TLayerPartition.eV7_PadHoleLayer: return PadHoleLayer();
                case TLayerPartition.eV7_ViaHoleLayer: return ViaHoleLayer();
                case TLayerPartition.eV7_TopPadMasterPlot: return TopPadMasterPlot();
                case TLayerPartition.eV7_BottomPadMasterPlot: return BottomPadMasterPlot();
                case TLayerPartition.eMidDielectricLayers: return DielectricLayerFamily();

                default: return NoLayer();
            }
        }

        //conversions V6_Layer -> TV7_LayerWrapper
        public static implicit operator TV7_LayerWrapper(TV6_Layer a)
        {
            // One case for each TV6_Layer value. Planes and mechanical layers go through the
            // numbered factories, which write fixed IDs for 1 to 16; unlisted values give NoLayer.
            switch (a)
            {
                case TV6_Layer.eV6_NoLayer: return NoLayer();
                case TV6_Layer.eV6_TopLayer: return TopLayer();
                case TV6_Layer.eV6_MidLayer1: return MidLayer1();
                case TV6_Layer.eV6_MidLayer2: return MidLayer2();
                case TV6_Layer.eV6_MidLayer3: return MidLayer3();
                case TV6_Layer.eV6_MidLayer4: return MidLayer4();
                case TV6_Layer.eV6_MidLayer5: return MidLayer5();
                case TV6_Layer.eV6_MidLayer6: return MidLayer6();
                case TV6_Layer.eV6_MidLayer7: return MidLayer7();
                case TV6_Layer.eV6_MidLayer8: return MidLayer8();
                case TV6_Layer.eV6_MidLayer9: return MidLayer9();
                case TV6_Layer.eV6_MidLayer10: return MidLayer10();
                case TV6_Layer.eV6_MidLayer11: return MidLayer11();
                case TV6_Layer.eV6_MidLayer12: return MidLayer12();
                case TV6_Layer.eV6_MidLayer13: return MidLayer13();
                case TV6_Layer.eV6_MidLayer14: return MidLayer14();
                case TV6_Layer.eV6_MidLayer15: return MidLayer15();
                case TV6_Layer.eV6_MidLayer16: return MidLayer16();
                case TV6_Layer.eV6_MidLayer17: return MidLayer17();
                case TV6_Layer.eV6_MidLayer18: return MidLayer18();
                case TV6_Layer.eV6_MidLayer19: return MidLayer19();
                case TV6_Layer.eV6_MidLayer20: return MidLayer20();
                case TV6_Layer.eV6_MidLayer21: return MidLayer21();
                case TV6_Layer.eV6_MidLayer22: return MidLayer22();
                case TV6_Layer.eV6_MidLayer23: return MidLayer23();
                case TV6_Layer.eV6_MidLayer24: return MidLayer24();
                case TV6_Layer.eV6_MidLayer25: return MidLayer25();
                case TV6_Layer.eV6_MidLayer26: return MidLayer26();
                case TV6_Layer.eV6_MidLayer27: return MidLayer27();
                case TV6_Layer.eV6_MidLayer28: return MidLayer28();
                case TV6_Layer.eV6_MidLayer29: return MidLayer29();
                case TV6_Layer.eV6_MidLayer30: return MidLayer30();
                case TV6_Layer.eV6_BottomLayer: return BottomLayer();
                case TV6_Layer.eV6_TopOverlay: return TopOverlay();
                case TV6_Layer.eV6_BottomOverlay: return BottomOverlay();
                case TV6_Layer.eV6_TopPaste: return TopPaste();
                case TV6_Layer.eV6_BottomPaste: return BottomPaste();
                case TV6_Layer.eV6_TopSolder: return TopSolder();
                case TV6_Layer.eV6_BottomSolder: return BottomSolder();
                case TV6_Layer.eV6_InternalPlane1: return InternalPlaneLayer(1);
                case TV6_Layer.eV6_InternalPlane2: return InternalPlaneLayer(2);
                case TV6_Layer.eV6_InternalPlane3: return InternalPlaneLayer(3);
                case TV6_Layer.eV6_InternalPlane4: return InternalPlaneLayer(4);
                case TV6_Layer.eV6_InternalPlane5: return InternalPlaneLayer(5);
                case TV6_Layer.eV6_InternalPlane6: return InternalPlaneLayer(6);
                case TV6_Layer.eV6_InternalPlane7: return InternalPlaneLayer(7);
                case TV6_Layer.eV6_InternalPlane8: return InternalPlaneLayer(8);
                case TV6_Layer.eV6_InternalPlane9: return InternalPlaneLayer(9);
                case TV6_Layer.eV6_InternalPlane10: return InternalPlaneLayer(10);
                case TV6_Layer.eV6_InternalPlane11: return InternalPlaneLayer(11);
                case TV6_Layer.eV6_InternalPlane12: return InternalPlaneLayer(12);
                case TV6_Layer.eV6_InternalPlane13: return InternalPlaneLayer(13);
                case TV6_Layer.eV6_InternalPlane14: return InternalPlaneLayer(14);
                case TV6_Layer.eV6_InternalPlane15: return InternalPlaneLayer(15);
                case TV6_Layer.eV6_InternalPlane16: return InternalPlaneLayer(16);
                case TV6_Layer.eV6_DrillGuide: return DrillGuide();
                case TV6_Layer.eV6_KeepOutLayer: return KeepOutLayer();
                case TV6_Layer.eV6_Mechanical1: return MechanicalLayer(1);
                case TV6_Layer.eV6_Mechanical2: return MechanicalLayer(2);
                case TV6_Layer.eV6_Mechanical3: return MechanicalLayer(3);
                case TV6_Layer.eV6_Mechanical4: return MechanicalLayer(4);
                case TV6_Layer.eV6_Mechanical5: return MechanicalLayer(5);
                case TV6_Layer.eV6_Mechanical6: return MechanicalLayer(6);
                case TV6_Layer.eV6_Mechanical7: return MechanicalLayer(7);
                case TV6_Layer.eV6_Mechanical8: return MechanicalLayer(8);
                case TV6_Layer.eV6_Mechanical9: return MechanicalLayer(9);
                case TV6_Layer.eV6_Mechanical10: return MechanicalLayer(10);
                case TV6_Layer.eV6_Mechanical11: return MechanicalLayer(11);
                case TV6_Layer.eV6_Mechanical12: return MechanicalLayer(12);
                case TV6_Layer.eV6_Mechanical13: return MechanicalLayer(13);
                case TV6_Layer.eV6_Mechanical14: return MechanicalLayer(14);
                case TV6_Layer.eV6_Mechanical15: return MechanicalLayer(15);
                case TV6_Layer.eV6_Mechanical16: return MechanicalLayer(16);
                case TV6_Layer.eV6_DrillDrawing: return DrillDrawing();
                case TV6_Layer.eV6_MultiLayer: return MultiLayer();
                case TV6_Layer.eV6_ConnectLayer: return ConnectLayer();
                case TV6_Layer.eV6_BackGroundLayer: return BackGroundLayer();
                case TV6_Layer.eV6_DRCErrorLayer: return DRCErrorLayer();
                case TV6_Layer.eV6_HighlightLayer: return HighlightLayer();
                case TV6_Layer.eV6_GridColor1: return GridColor1();
                case TV6_Layer.eV6_GridColor10: return GridColor10();
                case TV6_Layer.eV6_PadHoleLayer: return PadHoleLayer();
                case TV6_Layer.eV6_ViaHoleLayer: return ViaHoleLayer();
                default: return NoLayer();
            }
        }


        //V6_LayerPlot -> TLayerpartition -> TV7_LayerWrapper
        public static implicit operator TV7_LayerWrapper(TV6_PlotLayer a)
        {
            //V6_LayerPlot.ePadMasterTop -> TLayerpartition.TopPadMasterPlot
            //V6_LayerPlot.ePadMasterBottom -> TLayerpartition.BottomPadMasterPlot
            if (a == TV6_PlotLayer.eV6_BottomPadMasterPlot) return BottomPadMasterPlot();
            // The pad master plots are built directly from their own Species values. Every other
            // plot type is delegated to RT_PCBProcs.PlotTypeToLayer.
            if (a == TV6_PlotLayer.eV6_TopPadMasterPlot) return TopPadMasterPlot();
            else
            {
                return Melnotro.Edp.Interfaces.RT_PCBProcs.PlotTypeToLayer(a);
            }
        }

        //V6 conversions
        //V7 -> V6_Layer
        public static implicit operator TV6_Layer(TV7_LayerWrapper a)
        {
            a.IsV6_Layer();
            // Being implicit, the conversion happens silently wherever a TV6_Layer is expected.
            // Its value comes from Safe_V6_Layer, which clamps numbered layers and maps layers
            // with no V6 form to eV6_NoLayer rather than throwing.
            return a.Safe_V6_Layer();
        }

        /// <summary>
        /// Maps through LayerPartition(). Fixed partitions map one to one, and numbered ranges map
        /// by Number() clamped to the V6 range. A partition without a case, such as dielectric,
        /// coverlay outline or DRC detail, keeps eV6_NoLayer.
        /// </summary>
        public TV6_Layer Safe_V6_Layer()
        {
            int Q;
            var R = TV6_Layer.eV6_NoLayer;
            switch (LayerPartition())
            {
                case TLayerPartition.eV7_NoLayer: R = TV6_Layer.eV6_NoLayer; break;
                case TLayerPartition.eV7_TopLayer: R = TV6_Layer.eV6_TopLayer; break;
                case TLayerPartition.eV7_BottomLayer: R = TV6_Layer.eV6_BottomLayer; break;
                case TLayerPartition.eV7_TopOverlay: R = TV6_Layer.eV6_TopOverlay; break;
                case TLayerPartition.eV7_BottomOverlay: R = TV6_Layer.eV6_BottomOverlay; break;
                case TLayerPartition.eV7_TopPaste: R = TV6_Layer.eV6_TopPaste; break;
                case TLayerPartition.eV7_BottomPaste: R = TV6_Layer.eV6_BottomPaste; break;
                case TLayerPartition.eV7_TopSolder: R = TV6_Layer.eV6_TopSolder; break;
                case TLayerPartition.eV7_BottomSolder: R = TV6_Layer.eV6_BottomSolder; break;
                case TLayerPartition.eV7_DrillGuide: R = TV6_Layer.eV6_DrillGuide; break;
                case TLayerPartition.eV7_KeepOutLayer: R = TV6_Layer.eV6_KeepOutLayer; break;
                case TLayerPartition.eV7_DrillDrawing: R = TV6_Layer.eV6_DrillDrawing; break;
                case TLayerPartition.eV7_MultiLayer: R = TV6_Layer.eV6_MultiLayer; break;
                case TLayerPartition.eV7_ConnectLayer: R = TV6_Layer.eV6_ConnectLayer; break;
                case TLayerPartition.eV7_BackGroundLayer: R = TV6_Layer.eV6_BackGroundLayer; break;
                case TLayerPartition.eV7_DRCErrorLayer: R = TV6_Layer.eV6_DRCErrorLayer; break;
                case TLayerPartition.eV7_HighlightLayer: R = TV6_Layer.eV6_HighlightLayer; break;
                case TLayerPartition.eV7_GridColor1: R = TV6_Layer.eV6_GridColor1; break;
                case TLayerPartition.eV7_GridColor10: R = TV6_Layer.eV6_GridColor10; break;
                case TLayerPartition.eV7_PadHoleLayer: R = TV6_Layer.eV6_PadHoleLayer; break;
                case TLayerPartition.eV7_ViaHoleLayer: R = TV6_Layer.eV6_ViaHoleLayer; break;

                case TLayerPartition.eMidLayers:
                    // Mid layers carry signal numbers, so Number() - 1 is the mid index. A
                    // Number() of 41 gives Q = 30 and maps to eV6_MidLayer30.
                    Q = Math.Min(30, Number() - 1);
                    R = (TV6_Layer)((int)TV6_Layer.eV6_MidLayer1 + Q - 1);
                    break;

                case TLayerPartition.eInternalPlaneLayers:
                    // Planes above 16 clamp the same way: plane 20 gives Q = 16 and
                    // eV6_InternalPlane16.
                    Q = Math.Min(16, Number());
                    R = (TV6_Layer)((int)TV6_Layer.eV6_InternalPlane1 + Q - 1);
                    break;

                case TLayerPartition.eMechanicalLayers:
                    //mechanical layers above 16 do not exist in V6 -- clamp to the last V6 mechanical layer
                    Q = Math.Min(16, Number());
                    R = (TV6_Layer)((int)TV6_Layer.eV6_Mechanical1 + Q - 1);
                    break;
            }

            return R;
        }

        public TV6_Layer V6_LayerForSave()
        {
            // A save-time alias of Safe_V6_Layer, so saved V6 values are clamped the same way.
            return Safe_V6_Layer();
        }

        public int ToInteger_ForSave()
        {
            // Sets bit 24 on top of the 24-bit code as a marker, which CreateFromInteger_ForSave
            // requires. An internal plane with Number() 3 saves as 0x01010003.
            return ToInt24() | 0x01000000;
        }

        static public TV7_LayerWrapper CreateFromInteger_ForSave(int i)
        {
            TV7_LayerWrapper R;
            // An integer without the bit 24 marker throws LayerException. Otherwise the low 24
            // bits are decoded by CreateFromInt24, so 0x01000000 alone gives NoLayer.
            if ((i & 0x01000000) != 0)
            {
                R = CreateFromInt24(i & 0xffffff);
            }
            else
                throw new LayerException(String.Format("CreateFromInteger_ForSave({0})", i));

            return R;
        }
        public override int GetHashCode()
        {
            // Hashes the same field that == compares, so layers that are equal under == share a
            // hash code.
            return (int) this.Value.ID;
        }

        public bool IsDrillLayer()
        {
            return ( IsDrillGuide() || IsDrillDrawing());
        }

        static public TV7_LayerWrapper BottomPadMasterPlot()
        {
            TV7_LayerWrapper R = new TV7_LayerWrapper();
            // Pad master plots are built from Flags 1 plus a Species value (25 here, 24 for top)
            // instead of a TV6 ID. The TV6_Layer operator has no case that returns them.
            R.Value.Flags = 1;
            R.Value.Species = 25;

            return R;
        }


        static public TV7_LayerWrapper TopPadMasterPlot()
        {
            TV7_LayerWrapper R = new TV7_LayerWrapper();
            R.Value.Flags = 1;
            R.Value.Species = 24;

            return R;
        }

        public bool IsTopPadMasterPlot()
        {
            return (this == TopPadMasterPlot());
        }

        public bool IsBottomPadMasterPlot()
        {
            return (this == BottomPadMasterPlot());
        }

        public bool IsPadMasterPlot()
        {
            return (IsTopPadMasterPlot() || IsBottomPadMasterPlot());
        }


	    /// <summary>
	    /// IgnoreLayer returns this same value, so IsIgnoreLayer and IsNoLayer agree for every
	    /// layer.
	    /// </summary>
	    static public TV7_LayerWrapper  NoLayer()  { TV7_LayerWrapper R = new TV7_LayerWrapper();R.Value.ID = (uint) TV6_Layer.eV6_NoLayer; return R;}
	    public bool  IsNoLayer()  {  return (this == NoLayer());  }
	    static public TV7_LayerWrapper  IgnoreLayer()  {  return NoLayer();  }
	    public bool  IsIgnoreLayer()  {  return (this == IgnoreLayer());  }
	    /// <summary>
	    /// The top and mid builders go through SignalLayer and MidLayer and so return the fixed TV6
	    /// IDs. Each Is* partner compares by ID with a freshly built value.
	    /// </summary>
	    static public TV7_LayerWrapper  TopLayer()  {  return SignalLayer(1);  }
	    public bool  IsTopLayer()  {  return (this == TopLayer());  }
	    static public TV7_LayerWrapper  MidLayer1()  {  return MidLayer(1);  }
	    public bool  IsMidLayer1()  {  return (this == MidLayer1());  }
	    static public TV7_LayerWrapper  MidLayer2()  {  return MidLayer(2);  }
	    public bool  IsMidLayer2()  {  return (this == MidLayer2());  }
	    static public TV7_LayerWrapper  MidLayer3()  {  return MidLayer(3);  }
	    public bool  IsMidLayer3()  {  return (this == MidLayer3());  }
	    static public TV7_LayerWrapper  MidLayer4()  {  return MidLayer(4);  }
	    public bool  IsMidLayer4()  {  return (this == MidLayer4());  }
	    static public TV7_LayerWrapper  MidLayer5()  {  return MidLayer(5);  }
	    public bool  IsMidLayer5()  {  return (this == MidLayer5());  }
	    static public TV7_LayerWrapper  MidLayer6()  {  return MidLayer(6);  }
	    public bool  IsMidLayer6()  {  return (this == MidLayer6());  }
	    static public TV7_LayerWrapper  MidLayer7()  {  return MidLayer(7);  }
	    public bool  IsMidLayer7()  {  return (this == MidLayer7());  }
	    static public TV7_LayerWrapper  MidLayer8()  {  return MidLayer(8);  }
	    public bool  IsMidLayer8()  {  return (this == MidLayer8());  }
	    static public TV7_LayerWrapper  MidLayer9()  {  return MidLayer(9);  }
	    public bool  IsMidLayer9()  {  return (this == MidLayer9());  }
	    static public TV7_LayerWrapper  MidLayer10()  {  return MidLayer(10);  }
	    public bool  IsMidLayer10()  {  return (this == MidLayer10());  }
	    static public TV7_LayerWrapper  MidLayer11()  {  return MidLayer(11);  }
	    public bool  IsMidLayer11()  {  return (this == MidLayer11());  }
	    static public TV7_LayerWrapper  MidLayer12()  {  return MidLayer(12);  }
	    public bool  IsMidLayer12()  {  return (this == MidLayer12());  }
	    static public TV7_LayerWrapper  MidLayer13()  {  return MidLayer(13);  }
	    public bool  IsMidLayer13()  {  return (this == MidLayer13());  }
	    static public TV7_LayerWrapper  MidLayer14()  {  return MidLayer(14);  }
	    public bool  IsMidLayer14()  {  return (this == MidLayer14());  }
	    static public TV7_LayerWrapper  MidLayer15()  {  return MidLayer(15);  }
	    public bool  IsMidLayer15()  {  return (this == MidLayer15());  }
	    static public TV7_LayerWrapper  MidLayer16()  {  return MidLayer(16);  }
	    public bool  IsMidLayer16()  {  return (this == MidLayer16());  }
	    static public TV7_LayerWrapper  MidLayer17()  {  return MidLayer(17);  }
	    public bool  IsMidLayer17()  {  return (this == MidLayer17());  }
	    static public TV7_LayerWrapper  MidLayer18()  {  return MidLayer(18);  }
	    public bool  IsMidLayer18()  {  return (this == MidLayer18());  }
	    static public TV7_LayerWrapper  MidLayer19()  {  return MidLayer(19);  }
	    public bool  IsMidLayer19()  {  return (this == MidLayer19());  }
	    static public TV7_LayerWrapper  MidLayer20()  {  return MidLayer(20);  }
	    public bool  IsMidLayer20()  {  return (this == MidLayer20());  }
	    static public TV7_LayerWrapper  MidLayer21()  {  return MidLayer(21);  }
	    public bool  IsMidLayer21()  {  return (this == MidLayer21());  }
	    static public TV7_LayerWrapper  MidLayer22()  {  return MidLayer(22);  }
	    public bool  IsMidLayer22()  {  return (this == MidLayer22());  }
	    static public TV7_LayerWrapper  MidLayer23()  {  return MidLayer(23);  }
	    public bool  IsMidLayer23()  {  return (this == MidLayer23());  }
	    static public TV7_LayerWrapper  MidLayer24()  {  return MidLayer(24);  }
	    public bool  IsMidLayer24()  {  return (this == MidLayer24());  }
	    static public TV7_LayerWrapper  MidLayer25()  {  return MidLayer(25);  }
	    public bool  IsMidLayer25()  {  return (this == MidLayer25());  }
	    static public TV7_LayerWrapper  MidLayer26()  {  return MidLayer(26);  }
	    public bool  IsMidLayer26()  {  return (this == MidLayer26());  }
	    static public TV7_LayerWrapper  MidLayer27()  {  return MidLayer(27);  }
	    public bool  IsMidLayer27()  {  return (this == MidLayer27());  }
	    static public TV7_LayerWrapper  MidLayer28()  {  return MidLayer(28);  }
	    public bool  IsMidLayer28()  {  return (this == MidLayer28());  }
	    static public TV7_LayerWrapper  MidLayer29()  {  return MidLayer(29);  }
	    public bool  IsMidLayer29()  {  return (this == MidLayer29());  }
	    static public TV7_LayerWrapper  MidLayer30()  {  return MidLayer(30);  }
	    public bool  IsMidLayer30()  {  return (this == MidLayer30());  }
	    /// <summary>
	    /// The bottom layer is signal number MAX_SIGNAL_LAYER(), which SignalLayer maps to the
	    /// fixed eV6_BottomLayer ID.
	    /// </summary>
	    static public TV7_LayerWrapper  BottomLayer()  {  return SignalLayer((ulong) MAX_SIGNAL_LAYER());  }
	    public bool  IsBottomLayer()  {  return (this == BottomLayer());  }
	    /// <summary>
	    /// The remaining fixed layers are built straight from their TV6 ID, with every other
	    /// sub-field left at its default.
	    /// </summary>
	    static public TV7_LayerWrapper  TopOverlay()  { TV7_LayerWrapper R = new TV7_LayerWrapper(); R.Value.ID = (uint)TV6_Layer.eV6_TopOverlay; return R;}
	    public bool  IsTopOverlay()  {  return (this == TopOverlay());  }
	    static public TV7_LayerWrapper  BottomOverlay()  { TV7_LayerWrapper R = new TV7_LayerWrapper(); R.Value.ID = (uint)TV6_Layer.eV6_BottomOverlay; return R;}
	    public bool  IsBottomOverlay()  {  return (this == BottomOverlay());  }
	    static public TV7_LayerWrapper  TopPaste()  { TV7_LayerWrapper R = new TV7_LayerWrapper(); R.Value.ID = (uint)TV6_Layer.eV6_TopPaste; return R;}
	    public bool  IsTopPaste()  {  return (this == TopPaste());  }
	    static public TV7_LayerWrapper  BottomPaste()  { TV7_LayerWrapper R = new TV7_LayerWrapper(); R.Value.ID = (uint)TV6_Layer.eV6_BottomPaste; return R;}
	    public bool  IsBottomPaste()  {  return (this == BottomPaste());  }
	    static public TV7_LayerWrapper  TopSolder()  { TV7_LayerWrapper R = new TV7_LayerWrapper(); R.Value.ID = (uint)TV6_Layer.eV6_TopSolder; return R;}
	    public bool  IsTopSolder()  {  return (this == TopSolder());  }
	    static public TV7_LayerWrapper  BottomSolder()  { TV7_LayerWrapper R = new TV7_LayerWrapper(); R.Value.ID = (uint)TV6_Layer.eV6_BottomSolder; return R;}
	    public bool  IsBottomSolder()  {  return (this == BottomSolder());  }
	    static public TV7_LayerWrapper  InternalPlane1()  {  return InternalPlaneLayer(1);  }
	    public bool  IsInternalPlane1()  {  return (this == InternalPlane1());  }
	    static public TV7_LayerWrapper  InternalPlane2()  {  return InternalPlaneLayer(2);  }
	    public bool  IsInternalPlane2()  {  return (this == InternalPlane2());  }
	    static public TV7_LayerWrapper  InternalPlane3()  {  return InternalPlaneLayer(3);  }
	    public bool  IsInternalPlane3()  {  return (this == InternalPlane3());  }
	    static public TV7_LayerWrapper  InternalPlane4()  {  return InternalPlaneLayer(4);  }
	    public bool  IsInternalPlane4()  {  return (this == InternalPlane4());  }
	    static public TV7_LayerWrapper  InternalPlane5()  {  return InternalPlaneLayer(5);  }
	    public bool  IsInternalPlane5()  {  return (this == InternalPlane5());  }
	    static public TV7_LayerWrapper  InternalPlane6()  {  return InternalPlaneLayer(6);  }
	    public bool  IsInternalPlane6()  {  return (this == InternalPlane6());  }
	    static public TV7_LayerWrapper  InternalPlane7()  {  return InternalPlaneLayer(7);  }
	    public bool  IsInternalPlane7()  {  return (this == InternalPlane7());  }
	    static public TV7_LayerWrapper  InternalPlane8()  {  return InternalPlaneLayer(8);  }
	    public bool  IsInternalPlane8()  {  return (this == InternalPlane8());  }
	    static public TV7_LayerWrapper  InternalPlane9()  {  return InternalPlaneLayer(9);  }
	    public bool  IsInternalPlane9()  {  return (this == InternalPlane9());  }
	    static public TV7_LayerWrapper  InternalPlane10()  {  return InternalPlaneLayer(10);  }
	    public bool  IsInternalPlane10()  {  return (this == InternalPlane10());  }
	    static public TV7_LayerWrapper  InternalPlane11()  {  return InternalPlaneLayer(11);  }
	    public bool  IsInternalPlane11()  {  return (this == InternalPlane11());  }
	    static public TV7_LayerWrapper  InternalPlane12()  {  return InternalPlaneLayer(12);  }
	    public bool  IsInternalPlane12()  {  return (this == InternalPlane12());  }
	    static public TV7_LayerWrapper  InternalPlane13()  {  return InternalPlaneLayer(13);  }
	    public bool  IsInternalPlane13()  {  return (this == InternalPlane13());  }
	    static public TV7_LayerWrapper  InternalPlane14()  {  return InternalPlaneLayer(14);  }
	    public bool  IsInternalPlane14()  {  return (this == InternalPlane14());  }
	    static public TV7_LayerWrapper  InternalPlane15()  {  return InternalPlaneLayer(15);  }
	    public bool  IsInternalPlane15()  {  return (this == InternalPlane15());  }
	    static public TV7_LayerWrapper  InternalPlane16()  {  return InternalPlaneLayer(16);  }
	    public bool  IsInternalPlane16()  {  return (this == InternalPlane16());  }
	    static public TV7_LayerWrapper  DrillGuide()  { TV7_LayerWrapper R = new TV7_LayerWrapper(); R.Value.ID = (uint)TV6_Layer.eV6_DrillGuide; return R;}
	    public bool  IsDrillGuide()  {  return (this == DrillGuide());  }
	    static public TV7_LayerWrapper  KeepOutLayer()  { TV7_LayerWrapper R = new TV7_LayerWrapper(); R.Value.ID = (uint)TV6_Layer.eV6_KeepOutLayer; return R;}
	    public bool  IsKeepOutLayer()  {  return (this == KeepOutLayer());  }
	    static public TV7_LayerWrapper  Mechanical1()  { TV7_LayerWrapper R = new TV7_LayerWrapper(); R.Value.ID = (uint)TV6_Layer.eV6_Mechanical1; return R;}
	    public bool  IsMechanical1()  {  return (this == Mechanical1());  }
	    static public TV7_LayerWrapper  Mechanical2()  { TV7_LayerWrapper R = new TV7_LayerWrapper(); R.Value.ID = (uint)TV6_Layer.eV6_Mechanical2; return R;}
	    public bool  IsMechanical2()  {  return (this == Mechanical2());  }
	    static public TV7_LayerWrapper  Mechanical3()  { TV7_LayerWrapper R = new TV7_LayerWrapper(); R.Value.ID = (uint)TV6_Layer.eV6_Mechanical3; return R;}
	    public bool  IsMechanical3()  {  return (this == Mechanical3());  }
	    static public TV7_LayerWrapper  Mechanical4()  { TV7_LayerWrapper R = new TV7_LayerWrapper(); R.Value.ID = (uint)TV6_Layer.eV6_Mechanical4; return R;}
	    public bool  IsMechanical4()  {  return (this == Mechanical4());  }
	    static public TV7_LayerWrapper  Mechanical5()  { TV7_LayerWrapper R = new TV7_LayerWrapper(); R.Value.ID = (uint)TV6_Layer.eV6_Mechanical5; return R;}
	    public bool  IsMechanical5()  {  return (this == Mechanical5());  }
	    static public TV7_LayerWrapper  Mechanical6()  { TV7_LayerWrapper R = new TV7_LayerWrapper(); R.Value.ID = (uint)TV6_Layer.eV6_Mechanical6; return R;}
	    public bool  IsMechanical6()  {  return (this == Mechanical6());  }
	    static public TV7_LayerWrapper  Mechanical7()  { TV7_LayerWrapper R = new TV7_LayerWrapper(); R.Value.ID = (uint)TV6_Layer.eV6_Mechanical7; return R;}
	    public bool  IsMechanical7()  {  return (this == Mechanical7());  }
	    static public TV7_LayerWrapper  Mechanical8()  { TV7_LayerWrapper R = new TV7_LayerWrapper(); R.Value.ID = (uint)TV6_Layer.eV6_Mechanical8; return R;}
	    public bool  IsMechanical8()  {  return (this == Mechanical8());  }
	    static public TV7_LayerWrapper  Mechanical9()  { TV7_LayerWrapper R = new TV7_LayerWrapper(); R.Value.ID = (uint)TV6_Layer.eV6_Mechanical9; return R;}
	    public bool  IsMechanical9()  {  return (this == Mechanical9());  }
	    static public TV7_LayerWrapper  Mechanical10()  { TV7_LayerWrapper R = new TV7_LayerWrapper(); R.Value.ID = (uint)TV6_Layer.eV6_Mechanical10; return R;}
	    public bool  IsMechanical10()  {  return (this == Mechanical10());  }
	    static public TV7_LayerWrapper  Mechanical11()  { TV7_LayerWrapper R = new TV7_LayerWrapper(); R.Value.ID = (uint)TV6_Layer.eV6_Mechanical11; return R;}
	    public bool  IsMechanical11()  {  return (this == Mechanical11());  }
	    static public TV7_LayerWrapper  Mechanical12()  { TV7_LayerWrapper R = new TV7_LayerWrapper(); R.Value.ID = (uint)TV6_Layer.eV6_Mechanical12; return R;}
	    public bool  IsMechanical12()  {  return (this == Mechanical12());  }
	    static public TV7_LayerWrapper  Mechanical13()  { TV7_LayerWrapper R = new TV7_LayerWrapper(); R.Value.ID = (uint)TV6_Layer.eV6_Mechanical13; return R;}
	    public bool  IsMechanical13()  {  return (this == Mechanical13());  }
	    static public TV7_LayerWrapper  Mechanical14()  { TV7_LayerWrapper R = new TV7_LayerWrapper(); R.Value.ID = (uint)TV6_Layer.eV6_Mechanical14; return R;}
	    public bool  IsMechanical14()  {  return (this == Mechanical14());  }
	    static public TV7_LayerWrapper  Mechanical15()  { TV7_LayerWrapper R = new TV7_LayerWrapper(); R.Value.ID = (uint)TV6_Layer.eV6_Mechanical15; return R;}
	    public bool  IsMechanical15()  {  return (this == Mechanical15());  }
	    static public TV7_LayerWrapper  Mechanical16()  { TV7_LayerWrapper R = new TV7_LayerWrapper(); R.Value.ID = (uint)TV6_Layer.eV6_Mechanical16; return R;}
	    public bool  IsMechanical16()  {  return (this == Mechanical16());  }
	    static public TV7_LayerWrapper  DrillDrawing()  { TV7_LayerWrapper R = new TV7_LayerWrapper(); R.Value.ID = (uint)TV6_Layer.eV6_DrillDrawing; return R;}
	    public bool  IsDrillDrawing()  {  return (this == DrillDrawing());  }
	    static public TV7_LayerWrapper  MultiLayer()  { TV7_LayerWrapper R = new TV7_LayerWrapper(); R.Value.ID = (uint)TV6_Layer.eV6_MultiLayer; return R;}
	    public bool  IsMultiLayer()  {  return (this == MultiLayer());  }
	    static public TV7_LayerWrapper  ConnectLayer()  { TV7_LayerWrapper R = new TV7_LayerWrapper(); R.Value.ID = (uint)TV6_Layer.eV6_ConnectLayer; return R;}
	    public bool  IsConnectLayer()  {  return (this == ConnectLayer());  }
	    // The layers under the names of the other version's layer constants (part 110 reads them so).
	    public static TV7_LayerWrapper eNoLayer => NoLayer();
	    public static TV7_LayerWrapper eTopLayer => TopLayer();
	    public static TV7_LayerWrapper eBottomLayer => BottomLayer();
	    /// <summary>
	    /// eInternalLayers gives the mid-layer family, not the internal plane family.
	    /// </summary>
	    public static TV7_LayerWrapper eInternalLayers => MidLayerFamily();
	    public static TV7_LayerWrapper eTopSolder => TopSolder();
	    public static TV7_LayerWrapper eBottomSolder => BottomSolder();
	    public static TV7_LayerWrapper eMultiLayer => MultiLayer();
	    public static TV7_LayerWrapper eConnectLayer => ConnectLayer();
	    static public TV7_LayerWrapper  BackGroundLayer()  { TV7_LayerWrapper R = new TV7_LayerWrapper(); R.Value.ID = (uint)TV6_Layer.eV6_BackGroundLayer; return R;}
	    public bool  IsBackGroundLayer()  {  return (this == BackGroundLayer());  }
	    static public TV7_LayerWrapper  DRCErrorLayer()  { TV7_LayerWrapper R = new TV7_LayerWrapper(); R.Value.ID = (uint)TV6_Layer.eV6_DRCErrorLayer; return R;}
	    public bool  IsDRCErrorLayer()  {  return (this == DRCErrorLayer());  }
	    /// <summary>
	    /// Built like the pad master plots, from Flags 1 and Species 26; the TV6_Layer operator has
	    /// no case that returns it.
	    /// </summary>
	    static public TV7_LayerWrapper  DRCDetailLayer()  { TV7_LayerWrapper R = new TV7_LayerWrapper(); R.Value.Flags = 1; R.Value.Species = 26;  return R;}
	    public bool  IsDRCDetailLayer()  {  return (this == DRCDetailLayer());  }
	    static public TV7_LayerWrapper  HighlightLayer()  { TV7_LayerWrapper R = new TV7_LayerWrapper(); R.Value.ID = (uint)TV6_Layer.eV6_HighlightLayer; return R;}
	    public bool  IsHighlightLayer()  {  return (this == HighlightLayer());  }
	    static public TV7_LayerWrapper  GridColor1()  { TV7_LayerWrapper R = new TV7_LayerWrapper(); R.Value.ID = (uint)TV6_Layer.eV6_GridColor1; return R;}
	    public bool  IsGridColor1()  {  return (this == GridColor1());  }
	    static public TV7_LayerWrapper  GridColor10()  { TV7_LayerWrapper R = new TV7_LayerWrapper(); R.Value.ID = (uint)TV6_Layer.eV6_GridColor10; return R;}
	    public bool  IsGridColor10()  {  return (this == GridColor10());  }
	    static public TV7_LayerWrapper  PadHoleLayer()  { TV7_LayerWrapper R = new TV7_LayerWrapper(); R.Value.ID = (uint)TV6_Layer.eV6_PadHoleLayer; return R;}
	    public bool  IsPadHoleLayer()  {  return (this == PadHoleLayer());  }
        static public TV7_LayerWrapper ViaHoleLayer() { TV7_LayerWrapper R = new TV7_LayerWrapper(); R.Value.ID = (uint)TV6_Layer.eV6_ViaHoleLayer; return R; }
	    public bool  IsViaHoleLayer()  {  return (this == ViaHoleLayer());  }

        // This is a hyperconservative estimate based for a stackup with two signal layers.
        static public int COVERLAY_OUTLINE_MECHANICAL_INDEX_BASE() { return 64530; }
        /// <summary>
        /// The outline window runs from 64530 to 65530, inside the 65535 ceiling that
        /// MechanicalLayer accepts.
        /// </summary>
        static public int COVERLAY_OUTLINE_MECHANICAL_INDEX_MAX() { return COVERLAY_OUTLINE_MECHANICAL_INDEX_BASE() + 1000; }

        // This is assumed to cause no overlap with the index of coverlay outline layers if the outline is drawn on mechanical layers above
        // the application's layercount.
        // It is assumed that applications will avoid drawing anything on mechanical layers with an index greater than this number.
        static public int COVERLAY_MASK_MECHANICAL_INDEX_BASE() { return 63500; }
        /// <summary>
        /// The mask window runs from 63500 to 64500 and ends below the outline base, so the two
        /// windows do not overlap.
        /// </summary>
        static public int COVERLAY_MASK_MECHANICAL_INDEX_MAX() { return COVERLAY_MASK_MECHANICAL_INDEX_BASE() + 1000; }

        
        public bool IsCoverlayOutlineLayer()
        {
            // A mechanical layer whose Species lies in the outline window, 64530 to 65530
            // inclusive. LayerToString, LayerPartition and TypeString run this test before their
            // general mechanical checks.
            return IsMechanicalLayer()
                && Value.Species >= COVERLAY_OUTLINE_MECHANICAL_INDEX_BASE()
                && Value.Species <= COVERLAY_OUTLINE_MECHANICAL_INDEX_MAX();
        }

        public bool IsCoverlayOutlineTopLayer()
        {
            // Top and bottom are told apart by h.Odd on Species, matching the 1 that
            // CoverlayOutlineLayer adds for the bottom side.
            return IsCoverlayOutlineLayer()
                && !h.Odd(Value.Species);
        }


        public bool IsCoverlayOutlineBottomLayer()
        {
            return IsCoverlayOutlineLayer()
                && h.Odd(Value.Species);
        }





        static public TV7_LayerWrapper CoverlayOutlineLayer(int aSubStackIndex, TV7_LayerWrapper aSolderMaskLayer)
        {
            // Picks the side from a solder mask layer; any other layer throws a plain Exception
            // rather than LayerException.
            if (aSolderMaskLayer.IsTopSolder())
            {
                return CoverlayOutlineLayer(aSubStackIndex, true);
            }
            if (aSolderMaskLayer.IsBottomSolder())
            {
                return CoverlayOutlineLayer(aSubStackIndex, false);
            }

            throw new Exception("Solder layer required");
        }

        // top = true: from the top
        static public TV7_LayerWrapper CoverlayOutlineLayer(int aSubStackIndex, bool aTop = true)
        {
            // bit tricky: we will double the coverlay substack indices from 1-N to 2-2N
            // This is so that the odd/even property can be used to represent top
            int indexInt = COVERLAY_OUTLINE_MECHANICAL_INDEX_BASE() + aSubStackIndex * 2;
            // The bottom side takes the slot just above the top one: substack 3 gives 64536 for
            // top and 64537 for bottom, and MechanicalLayer builds both as extended mechanical
            // layers. Substack indices 0 to 499 keep both sides inside the outline window.
            if (!aTop)
            {
                indexInt += 1;
            }

            return MechanicalLayer((ulong)indexInt);
        }

        // returns -1 if not a coverlay outline layer
        public int GetCoverlayOutlineIndex()
        {
            // Returns the offset of Species from the outline base plus one, counting the top and
            // bottom slots separately: 64537 gives 8.
            if (IsCoverlayOutlineLayer())
            {
                return (Value.Species - COVERLAY_OUTLINE_MECHANICAL_INDEX_BASE()) + 1;
            }
            return -1;
        }

        // returns -1 if not a coverlay outline layer
        public int GetCoverlayOutlineSubstackIndex()
        {
            // Subtracts the base, decrements when h.Odd holds and halves, undoing the doubling in
            // CoverlayOutlineLayer. An offset of 7 gives 3 either way under integer division, and
            // LayerToString then shows it as 4.
            if (IsCoverlayOutlineLayer())
            {
                var indexInt = Value.Species - COVERLAY_OUTLINE_MECHANICAL_INDEX_BASE();
                if (h.Odd(indexInt))
                {
                    indexInt--;
                }
                indexInt /= 2;
                return indexInt;
            }
            return -1;
        }
    }
}
