/*
 * Maps each mechanical layer kind to fixed pairing data and exposes that data as extension methods
 * on the kind. The data is its partner layer, whether it is the top or bottom of a pair or stands
 * alone, and which numbered pair it belongs to. A static read-only table holds the data. A private
 * lookup reads the table and substitutes a "single, no partner" record for any kind the table
 * lacks, and the three public extensions each return one field of that record. A separate
 * extension turns a layer kind map, which offers only a size and indexed access, into a lazily
 * produced sequence for use with foreach or LINQ.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melnotro.Dxp.ApplicationCommon;
using Melnotro.Dxp.Automation;
using Melnotro.Dxp.Classes;
using Melnotro.Dxp.CommonApi;
using Melnotro.Dxp.Edp.ProcessInterfaces;
using Melnotro.Dxp.Interfaces;
using Melnotro.Edp.Classes;
using Melnotro.Edp.Interfaces;

#nullable enable
namespace RT_PCB
{
    /// <summary>
    /// With explicit layout and its only field at offset 0, the wrapper occupies exactly the bytes
    /// of the wrapped enum value and adds nothing around it.
    /// </summary>
    [StructLayout(
        LayoutKind.Explicit,
        Pack = 1
    )]
    public struct TMechanicalLayerKindWrapper
    {
        /// <summary>
        /// The wrapped layer kind is a public mutable field, so a copy of the wrapper can be
        /// changed without affecting the original.
        /// </summary>
        [FieldOffset(
            offset: 0
        )]
        public TMechanicalLayerKind Value;

        /// <summary>
        /// Only stores the value; there is no validation, so any enum value, including one outside
        /// the named members, is accepted.
        /// </summary>
        [MethodImpl(
            methodImplOptions: MethodImplOptions.AggressiveInlining
        )]
        public TMechanicalLayerKindWrapper(
            TMechanicalLayerKind value
        ) => Value = value;

        /// <summary>
        /// Lets a bare TMechanicalLayerKind be passed wherever the wrapper is expected; no
        /// conversion back is declared, so callers read Value to unwrap.
        /// </summary>
        public static implicit operator TMechanicalLayerKindWrapper(
            TMechanicalLayerKind v
        ) => new TMechanicalLayerKindWrapper(v);
    }

    /// <summary>
    /// Immutable record of one layer's pairing facts; all three fields are readonly and set only by
    /// the constructor, so a record taken from the table cannot be altered by its reader.
    /// </summary>
    public readonly struct PairAttributesRec
    {
        /// <summary>
        /// For a paired layer this is the other member of the pair; for a single layer it is
        /// eMechanicalLayerNone.
        /// </summary>
        public readonly TMechanicalLayerKind PairedKind;
        /// <summary>
        /// psTop marks the lower-numbered member of a pair, psBottom the higher one, and psSingle a
        /// layer with no partner.
        /// </summary>
        public readonly TPairState PairState;
        public readonly TMechanicalLayerPairKind LayerPairKind;

        [MethodImpl(
            methodImplOptions: MethodImplOptions.AggressiveInlining
        )]
        public PairAttributesRec(
            TMechanicalLayerKind pairedKind,
            TPairState pairState,
            TMechanicalLayerPairKind layerPairKind
        )
        {
            PairedKind = pairedKind;
            PairState = pairState;
            LayerPairKind = layerPairKind;
        }
    }

    /// <summary>
    /// Holds the single source of pairing data that every lookup in MechanicalLayerKindExtensions
    /// reads.
    /// </summary>
    public static class MechanicalLayerPairAttributes
    {
        /// <summary>
        /// Has one entry for eMechanicalLayerNone and one for each of eMechanicalLayer1 to
        /// eMechanicalLayer48, 49 keys in all. Pairs are symmetric: layer 5 names 6 as psTop with
        /// mlpkPair2, and layer 6 names 5 as psBottom with the same pair kind. When editing, keep
        /// both entries of a pair consistent, because nothing here checks them against each other.
        /// A repeated key makes the collection initializer's Add throw during static
        /// initialization, which then makes the whole class unusable. Layers 3, 4, 15, 18, 25, 28,
        /// 29, 30, 43 and 44 are single.
        /// </summary>
        public static readonly IReadOnlyDictionary<TMechanicalLayerKind, PairAttributesRec> cPairAttributes = new ReadOnlyDictionary<TMechanicalLayerKind, PairAttributesRec>(new Dictionary<TMechanicalLayerKind, PairAttributesRec>
            {
                { TMechanicalLayerKind.eMechanicalLayerNone, new PairAttributesRec(TMechanicalLayerKind.eMechanicalLayerNone, TPairState.psSingle, TMechanicalLayerPairKind.mlpkSingle) },
                { TMechanicalLayerKind.eMechanicalLayer1,  new PairAttributesRec(TMechanicalLayerKind.eMechanicalLayer2,  TPairState.psTop, TMechanicalLayerPairKind.mlpkPair1) },
                { TMechanicalLayerKind.eMechanicalLayer2,  new PairAttributesRec(TMechanicalLayerKind.eMechanicalLayer1,  TPairState.psBottom, TMechanicalLayerPairKind.mlpkPair1) },
                { TMechanicalLayerKind.eMechanicalLayer3,  new PairAttributesRec(TMechanicalLayerKind.eMechanicalLayerNone, TPairState.psSingle, TMechanicalLayerPairKind.mlpkSingle) },
                { TMechanicalLayerKind.eMechanicalLayer4,  new PairAttributesRec(TMechanicalLayerKind.eMechanicalLayerNone, TPairState.psSingle, TMechanicalLayerPairKind.mlpkSingle) },
                { TMechanicalLayerKind.eMechanicalLayer5,  new PairAttributesRec(TMechanicalLayerKind.eMechanicalLayer6,  TPairState.psTop, TMechanicalLayerPairKind.mlpkPair2) },
                { TMechanicalLayerKind.eMechanicalLayer6,  new PairAttributesRec(TMechanicalLayerKind.eMechanicalLayer5,  TPairState.psBottom, TMechanicalLayerPairKind.mlpkPair2) },
                { TMechanicalLayerKind.eMechanicalLayer7,  new PairAttributesRec(TMechanicalLayerKind.eMechanicalLayer8,  TPairState.psTop, TMechanicalLayerPairKind.mlpkPair3) },
                { TMechanicalLayerKind.eMechanicalLayer8,  new PairAttributesRec(TMechanicalLayerKind.eMechanicalLayer7,  TPairState.psBottom, TMechanicalLayerPairKind.mlpkPair3) },
                { TMechanicalLayerKind.eMechanicalLayer9,  new PairAttributesRec(TMechanicalLayerKind.eMechanicalLayer10, TPairState.psTop, TMechanicalLayerPairKind.mlpkPair4) },
                { TMechanicalLayerKind.eMechanicalLayer10, new PairAttributesRec(TMechanicalLayerKind.eMechanicalLayer9,  TPairState.psBottom, TMechanicalLayerPairKind.mlpkPair4) },
                { TMechanicalLayerKind.eMechanicalLayer11, new PairAttributesRec(TMechanicalLayerKind.eMechanicalLayer12, TPairState.psTop, TMechanicalLayerPairKind.mlpkPair5) },
                { TMechanicalLayerKind.eMechanicalLayer12, new PairAttributesRec(TMechanicalLayerKind.eMechanicalLayer11, TPairState.psBottom, TMechanicalLayerPairKind.mlpkPair5) },
                { TMechanicalLayerKind.eMechanicalLayer13, new PairAttributesRec(TMechanicalLayerKind.eMechanicalLayer14, TPairState.psTop, TMechanicalLayerPairKind.mlpkPair6) },
                { TMechanicalLayerKind.eMechanicalLayer14, new PairAttributesRec(TMechanicalLayerKind.eMechanicalLayer13, TPairState.psBottom, TMechanicalLayerPairKind.mlpkPair6) },
                { TMechanicalLayerKind.eMechanicalLayer15, new PairAttributesRec(TMechanicalLayerKind.eMechanicalLayerNone, TPairState.psSingle, TMechanicalLayerPairKind.mlpkSingle) },
                { TMechanicalLayerKind.eMechanicalLayer16, new PairAttributesRec(TMechanicalLayerKind.eMechanicalLayer17, TPairState.psTop, TMechanicalLayerPairKind.mlpkPair7) },
                { TMechanicalLayerKind.eMechanicalLayer17, new PairAttributesRec(TMechanicalLayerKind.eMechanicalLayer16, TPairState.psBottom, TMechanicalLayerPairKind.mlpkPair7) },
                { TMechanicalLayerKind.eMechanicalLayer18, new PairAttributesRec(TMechanicalLayerKind.eMechanicalLayerNone, TPairState.psSingle, TMechanicalLayerPairKind.mlpkSingle) },
                { TMechanicalLayerKind.eMechanicalLayer19, new PairAttributesRec(TMechanicalLayerKind.eMechanicalLayer20, TPairState.psTop, TMechanicalLayerPairKind.mlpkPair8) },
                { TMechanicalLayerKind.eMechanicalLayer20, new PairAttributesRec(TMechanicalLayerKind.eMechanicalLayer19, TPairState.psBottom, TMechanicalLayerPairKind.mlpkPair8) },
                { TMechanicalLayerKind.eMechanicalLayer21, new PairAttributesRec(TMechanicalLayerKind.eMechanicalLayer22, TPairState.psTop, TMechanicalLayerPairKind.mlpkPair9) },
                { TMechanicalLayerKind.eMechanicalLayer22, new PairAttributesRec(TMechanicalLayerKind.eMechanicalLayer21, TPairState.psBottom, TMechanicalLayerPairKind.mlpkPair9) },
                { TMechanicalLayerKind.eMechanicalLayer23, new PairAttributesRec(TMechanicalLayerKind.eMechanicalLayer24, TPairState.psTop, TMechanicalLayerPairKind.mlpkPair10) },
                { TMechanicalLayerKind.eMechanicalLayer24, new PairAttributesRec(TMechanicalLayerKind.eMechanicalLayer23, TPairState.psBottom, TMechanicalLayerPairKind.mlpkPair10) },
                { TMechanicalLayerKind.eMechanicalLayer25, new PairAttributesRec(TMechanicalLayerKind.eMechanicalLayerNone, TPairState.psSingle, TMechanicalLayerPairKind.mlpkSingle) },
                { TMechanicalLayerKind.eMechanicalLayer26, new PairAttributesRec(TMechanicalLayerKind.eMechanicalLayer27, TPairState.psTop, TMechanicalLayerPairKind.mlpkPair11) },
                { TMechanicalLayerKind.eMechanicalLayer27, new PairAttributesRec(TMechanicalLayerKind.eMechanicalLayer26, TPairState.psBottom, TMechanicalLayerPairKind.mlpkPair11) },
                { TMechanicalLayerKind.eMechanicalLayer28, new PairAttributesRec(TMechanicalLayerKind.eMechanicalLayerNone, TPairState.psSingle, TMechanicalLayerPairKind.mlpkSingle) },
                { TMechanicalLayerKind.eMechanicalLayer29, new PairAttributesRec(TMechanicalLayerKind.eMechanicalLayerNone, TPairState.psSingle, TMechanicalLayerPairKind.mlpkSingle) },
                { TMechanicalLayerKind.eMechanicalLayer30, new PairAttributesRec(TMechanicalLayerKind.eMechanicalLayerNone, TPairState.psSingle, TMechanicalLayerPairKind.mlpkSingle) },
                { TMechanicalLayerKind.eMechanicalLayer31, new PairAttributesRec(TMechanicalLayerKind.eMechanicalLayer32, TPairState.psTop, TMechanicalLayerPairKind.mlpkPair12) },
                { TMechanicalLayerKind.eMechanicalLayer32, new PairAttributesRec(TMechanicalLayerKind.eMechanicalLayer31, TPairState.psBottom, TMechanicalLayerPairKind.mlpkPair12) },
                { TMechanicalLayerKind.eMechanicalLayer33, new PairAttributesRec(TMechanicalLayerKind.eMechanicalLayer34, TPairState.psTop, TMechanicalLayerPairKind.mlpkPair13) },
                { TMechanicalLayerKind.eMechanicalLayer34, new PairAttributesRec(TMechanicalLayerKind.eMechanicalLayer33, TPairState.psBottom, TMechanicalLayerPairKind.mlpkPair13) },
                { TMechanicalLayerKind.eMechanicalLayer35, new PairAttributesRec(TMechanicalLayerKind.eMechanicalLayer36, TPairState.psTop, TMechanicalLayerPairKind.mlpkPair14) },
                { TMechanicalLayerKind.eMechanicalLayer36, new PairAttributesRec(TMechanicalLayerKind.eMechanicalLayer35, TPairState.psBottom, TMechanicalLayerPairKind.mlpkPair14) },
                { TMechanicalLayerKind.eMechanicalLayer37, new PairAttributesRec(TMechanicalLayerKind.eMechanicalLayer38, TPairState.psTop, TMechanicalLayerPairKind.mlpkPair15) },
                { TMechanicalLayerKind.eMechanicalLayer38, new PairAttributesRec(TMechanicalLayerKind.eMechanicalLayer37, TPairState.psBottom, TMechanicalLayerPairKind.mlpkPair15) },
                { TMechanicalLayerKind.eMechanicalLayer39, new PairAttributesRec(TMechanicalLayerKind.eMechanicalLayer40, TPairState.psTop, TMechanicalLayerPairKind.mlpkPair16) },
                { TMechanicalLayerKind.eMechanicalLayer40, new PairAttributesRec(TMechanicalLayerKind.eMechanicalLayer39, TPairState.psBottom, TMechanicalLayerPairKind.mlpkPair16) },
                { TMechanicalLayerKind.eMechanicalLayer41, new PairAttributesRec(TMechanicalLayerKind.eMechanicalLayer42, TPairState.psTop, TMechanicalLayerPairKind.mlpkPair17) },
                { TMechanicalLayerKind.eMechanicalLayer42, new PairAttributesRec(TMechanicalLayerKind.eMechanicalLayer41, TPairState.psBottom, TMechanicalLayerPairKind.mlpkPair17) },
                { TMechanicalLayerKind.eMechanicalLayer43, new PairAttributesRec(TMechanicalLayerKind.eMechanicalLayerNone, TPairState.psSingle, TMechanicalLayerPairKind.mlpkSingle) },
                { TMechanicalLayerKind.eMechanicalLayer44, new PairAttributesRec(TMechanicalLayerKind.eMechanicalLayerNone, TPairState.psSingle, TMechanicalLayerPairKind.mlpkSingle) },
                { TMechanicalLayerKind.eMechanicalLayer45, new PairAttributesRec(TMechanicalLayerKind.eMechanicalLayer46, TPairState.psTop, TMechanicalLayerPairKind.mlpkPair18) },
                { TMechanicalLayerKind.eMechanicalLayer46, new PairAttributesRec(TMechanicalLayerKind.eMechanicalLayer45, TPairState.psBottom, TMechanicalLayerPairKind.mlpkPair18) },
                { TMechanicalLayerKind.eMechanicalLayer47, new PairAttributesRec(TMechanicalLayerKind.eMechanicalLayer48, TPairState.psTop, TMechanicalLayerPairKind.mlpkPair19) },
                { TMechanicalLayerKind.eMechanicalLayer48, new PairAttributesRec(TMechanicalLayerKind.eMechanicalLayer47, TPairState.psBottom, TMechanicalLayerPairKind.mlpkPair19) },
            }
        );
    }

    /// <summary>
    /// The private GetAttrs helper uses TryGetValue and returns a single record (partner
    /// eMechanicalLayerNone, psSingle, mlpkSingle) for any kind missing from the table. Unknown
    /// values therefore behave like eMechanicalLayerNone instead of throwing. PairedKind returns
    /// the partner from that record: eMechanicalLayer7 gives eMechanicalLayer8, eMechanicalLayer3
    /// gives eMechanicalLayerNone.
    /// </summary>
    public static class MechanicalLayerKindExtensions
    {
        // ------------------------------------------------
        // Helpers
        // ------------------------------------------------
        
        [MethodImpl(
            methodImplOptions: MethodImplOptions.AggressiveInlining
        )]
        private static PairAttributesRec GetAttrs(
            TMechanicalLayerKind kind
        ) => MechanicalLayerPairAttributes.cPairAttributes.TryGetValue(
            key: kind,
            value: out var a
        )
        ? a
        : new PairAttributesRec(
            pairedKind: TMechanicalLayerKind.eMechanicalLayerNone,
            pairState: TPairState.psSingle,
            layerPairKind: TMechanicalLayerPairKind.mlpkSingle
        );

        // ------------------------------------------------
        // Public API
        // ------------------------------------------------

        [MethodImpl(
            methodImplOptions: MethodImplOptions.AggressiveInlining
        )]
        public static TMechanicalLayerKind PairedKind(
            this TMechanicalLayerKind kind
        ) => GetAttrs(kind: kind)
            .PairedKind;

        /// <summary>
        /// Example: eMechanicalLayer19 yields psTop and eMechanicalLayer20 yields psBottom, while
        /// eMechanicalLayer15 or any kind not in the table yields psSingle.
        /// </summary>
        [MethodImpl(
            methodImplOptions: MethodImplOptions.AggressiveInlining
        )]
        public static TPairState PairState(
            this TMechanicalLayerKind kind
        ) => GetAttrs(kind: kind)
            .PairState;

        /// <summary>
        /// Pair kinds are numbered by order of appearance, not by layer number: 1-2 is mlpkPair1
        /// and 16-17 is mlpkPair7. eMechanicalLayer18 gives mlpkSingle.
        /// </summary>
        [MethodImpl(
            methodImplOptions: MethodImplOptions.AggressiveInlining
        )]
        public static TMechanicalLayerPairKind PairKind(
            this TMechanicalLayerKind kind
        ) => GetAttrs(kind: kind)
            .LayerPairKind;
    }

    /// <summary>
    /// Adapts the size-plus-index interface of IMechanicalLayerKindMap to IEnumerable so callers
    /// need not write the index loop themselves.
    /// </summary>
    public static class MechanicalLayerKindMapExtensions
    {
        /// <summary>
        /// This is an iterator method, so none of its body runs when it is called. The null check,
        /// the size read and each item fetch happen only as the caller enumerates. Enumerating the
        /// result twice runs the whole body twice against the map.
        /// </summary>
        public static IEnumerable<TMechanicalLayerToKindItem> AsEnumerable(
            this IMechanicalLayerKindMap map
        )
        {
            // Because of deferred execution, a null map throws here on the first MoveNext, not at
            // the AsEnumerable call itself.
            ArgumentNullException.ThrowIfNull(
                argument: map, 
                paramName: nameof(map)
            );

            // The size is read once per enumeration, so if the map grows or shrinks while the
            // sequence is being consumed, the loop still uses the original count.
            var size = map.MapSize();
            // Indices run from 0 to size - 1; a size of zero or less yields an empty sequence
            // without calling GetMapPairItem.
            for(var i = 0; i < size; ++i)
            {
                // Each item is requested from the map only when the consumer advances, so stopping
                // early (for example with First or break) skips the remaining calls.
                yield return map.GetMapPairItem(
                    index: i
                );
            }
        }
    }
}
