/*
 * Specialises the PCB object comparer for primitives: it takes handles, nets, absolute locations
 * and layer names from the primitive API, and it registers the properties to be compared.
 * RegisterProperties always adds UniqueId, IsTearDrop and UnionIndex. Net and Layer, solder and
 * paste mask expansion, and the keep-out flags are added only when the matching virtual switch is
 * on, so subclasses pick property groups by overriding those switches. Helper predicates decide
 * when a property is skipped in comparison, or when it is left out for a single added object, so
 * that flags that are off on both sides produce no entries.
 */
using System;
using System.Drawing;
using TeldeZa.Contracts;
using TeldeZa.Contracts.Helpers;
using TeldeZa.Contracts.Implementation;
using TeldeZa.Contracts.Matching;
using TeldeZa.Contracts.Serialization;
using TeldeZa.Helpers;
using Basic;
using Newtonsoft.Json;
using PCBInterfaces;
using RT_PCB;

namespace TeldeZa.Pcb.Comparison
{
    internal abstract class PcbPrimitiveComparer<TObj> : PcbObjectComparer<TObj> where TObj : IPCB_Primitive
    {
        public PcbPrimitiveComparer(PcbComparer parent, IComparisonContext context)
            : base(parent, context)
        {
        }

        /// <summary>
        /// The handle here is also what the base matching method pairs objects on.
        /// </summary>
        protected override string GetHandle(TObj obj)
        {
            return PcbHandles.GetHandle(obj, false);
        }

        protected override string GetDisplayNet(TObj obj)
        {
            IPCB_Net net = EdpHelper.GetPrimitiveNet(obj);
            return net?.GetState_Name();
        }

        /// <summary>
        /// Only these kinds get a location, the primitive's absolute X/Y turned into text by the
        /// parent's point converter in this comparison context; every other kind shows none.
        /// </summary>
        protected override string GetDisplayLocation(TObj obj)
        {
            string kind = GetKind(obj);
            switch (kind)
            {
                case "Arc":
                case "Fill":
                case "Pad":
                case "Via":
                case "Text":
                    return Parent.CoordPointConverter.ToString(new Point(PcbLocation.GetAbsX(obj), PcbLocation.GetAbsY(obj)), Context);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Objects in the "Dimensions" group report their layer whatever their kind; other objects
        /// report one only when their kind is in the list below.
        /// </summary>
        protected override string GetDisplayLayers(TObj obj)
        {
            string group = GetGroup(obj);
            if (group == "Dimensions")
                return EdpHelper.GetPrimitiveLayerName(obj);

            string kind = GetKind(obj);
            switch (kind)
            {
                case "Arc":
                case "Pad":
                case "Component":
                case "Accordion":
                case "Rectangle":
                case "Fill":
                case "Text":
                case "PolygonPour":
                case "OLEMetadata":
                case "Region":
                case "3DBody":
                case "Track":
                case "DrillTable":
                case "LayerStackTable":
                case "Wirebond":
                    return EdpHelper.GetPrimitiveLayerName(obj);
                default:
                    return null;
            }
        }

        #region Serialization

        /// <summary>
        /// Defaults to on, so Net and Layer are registered unless a subclass turns them off.
        /// </summary>
        protected virtual bool CompareNetAndLayer => true;

        /// <summary>
        /// Off by default; a subclass that turns a mask switch on must hold objects that implement
        /// IPCB_Primitive2, because the getters below use the cast result directly.
        /// </summary>
        protected virtual bool CompareSolderMaskExpansion => false;
        protected virtual bool ComparePasteMaskExpansion => false;

        /// <summary>
        /// When on, the restriction getters cast to IPCB_KeepoutRestrictions, so subclasses
        /// enabling it need objects that implement that interface.
        /// </summary>
        protected virtual bool CompareIsKeepOut => false;

        /// <summary>
        /// The second object is preferred and the first is used only when the second is null; both
        /// null gives no metadata. If neither field would be serialized, null is returned instead
        /// of an empty JSON object.
        /// </summary>
        protected override string GetMetadata(TObj obj1, TObj obj2)
        {
            IPCB_Primitive obj = (IPCB_Primitive)obj2 ?? obj1;
            if (obj == null)
                return null;

            PcbPrimitiveMetadata metadata = new PcbPrimitiveMetadata();
            metadata.IsKeepOut = obj.GetState_IsKeepout();
            metadata.UnionIndex = EdpHelper.GetSimpleUnionIndex(obj);

            if (!metadata.ShouldSerializeIsKeepOut() && !metadata.ShouldSerializeUnionIndex())
                return null;

            return JsonConvert.SerializeObject(metadata);
        }

        /// <summary>
        /// Nets are ignored only when both objects are polygons and at least one of them is
        /// shelved; every other pairing compares nets.
        /// </summary>
        private bool IgnoreNetCompare(IPCB_Primitive obj1, IPCB_Primitive obj2)
        {
            if (obj1 is IPCB_Polygon2 polygon1 && obj2 is IPCB_Polygon2 polygon2)
                return polygon1.GetState_Shelved() || polygon2.GetState_Shelved();
            return false;
        }

        /// <summary>
        /// The keep-out restriction flags are compared only when at least one of the two objects is
        /// a keep-out.
        /// </summary>
        private bool IgnoreKeepOutCompare(IPCB_Primitive obj1, IPCB_Primitive obj2)
        {
            return !obj1.GetState_IsKeepout() && !obj2.GetState_IsKeepout();
        }

        /// <summary>
        /// True, meaning skip, for any object that is not a keep-out, so a plain primitive records
        /// no keep-out flags when added alone.
        /// </summary>
        private bool IgnoreKeepOutAdd(IPCB_Primitive obj)
        {
            return !obj.GetState_IsKeepout();
        }

        private bool IgnoreTearDropCompare(IPCB_Primitive obj1, IPCB_Primitive obj2)
        {
            return !obj1.GetState_TearDrop() && !obj2.GetState_TearDrop();
        }

        private bool IgnoreTearDropAdd(IPCB_Primitive obj)
        {
            return !obj.GetState_TearDrop();
        }

        /// <summary>
        /// A union index of 0 on both sides means neither object is in a union, so there is nothing
        /// to compare.
        /// </summary>
        private bool IgnoreUnionIndexCompare(IPCB_Primitive obj1, IPCB_Primitive obj2)
        {
            if (EdpHelper.GetSimpleUnionIndex(obj1) == 0 && EdpHelper.GetSimpleUnionIndex(obj2) == 0)
                return true;
            return false;
        }

        private bool IgnoreUnionIndexAdd(IPCB_Primitive obj)
        {
            if (EdpHelper.GetSimpleUnionIndex(obj) == 0)
                return true;
            return false;
        }

        public override void RegisterProperties()
        {
            // The base registrations run first, so these properties follow the base class's own
            // properties.
            base.RegisterProperties();

            // The UniqueId is kept for output: the compare predicate returning true skips it in
            // comparison, and the add predicate returning false keeps it whenever a single object
            // is written.
            RegisterProperty<string>(
                "UniqueId",
                (TObj obj) => {
                    return obj.GetState_UniqueId();
                },
                null, null,
                null,
                (TObj obj1, TObj obj2) => {
                    // Ignore UniqueIds for comparison
                    return true;
                },
                (TObj obj) => {
                    // Always write
                    return false;
                });

            if (CompareNetAndLayer)
            {
                // The net's text key is the handle of the net object, or null when the primitive
                // has no net.
                RegisterProperty<IPCB_Net>(
                    "Net",
                    (TObj obj) => {
                        return EdpHelper.GetPrimitiveNet(obj);
                    },
                    Parent.NetNameComparer, Parent.NetNameConverter,
                    (TObj obj) => {
                        IPCB_Net net = EdpHelper.GetPrimitiveNet(obj);
                        if (net == null)
                            return null;
                        return PcbHandles.GetHandle((IPCB_Primitive)net, false);
                    },
                    (TObj obj1, TObj obj2) => {
                        return IgnoreNetCompare(obj1, obj2);
                    },
                    null);

                // The layer's text key is its numeric ID written as a string.
                RegisterProperty<TV7_Layer>(
                    "Layer",
                    (TObj obj) => {
                        return obj.GetState_V7Layer();
                    },
                    Parent.LayerV7Comparer, Parent.LayerV7Converter,
                    (TObj obj) => {
                        TV7_Layer layer = obj.GetState_V7Layer();
                        return layer.ID.ToString();
                    },
                    null, null);
            }

            if (CompareSolderMaskExpansion)
            {
                RegisterProperty<TMaskExpansionMode>(
                    "Expansion.SolderMask.Mode",
                    (TObj obj) => {
                        IPCB_Primitive2 primitive2 = obj as IPCB_Primitive2;
                        return primitive2.GetState_SolderMaskExpansionMode();
                    }, null, Parent.MaskExpansionModeConverter,
                    (TObj obj) => {
                        IPCB_Primitive2 primitive2 = obj as IPCB_Primitive2;
                        return primitive2.GetState_SolderMaskExpansionMode().ToString();
                    },
                    null, null);

                // The expansion value is turned into text by GetSizeStrFromCoord, so it uses the
                // same size notation as the other size properties.
                RegisterProperty<int>(
                    "Expansion.SolderMask",
                    (TObj obj) => {
                        return obj.GetState_SolderMaskExpansion();
                    },
                    Parent.SizeComparer, Parent.SizeConverter,
                    (TObj obj) => {
                        return DiffHelper.GetSizeStrFromCoord(obj.GetState_SolderMaskExpansion());
                    },
                    null, null);
            }

            if (ComparePasteMaskExpansion)
            {
                RegisterProperty<TMaskExpansionMode>(
                    "Expansion.PasteMask.Mode",
                    (TObj obj) => {
                        IPCB_Primitive2 primitive2 = obj as IPCB_Primitive2;
                        return primitive2.GetState_PasteMaskExpansionMode();
                    }, null, Parent.MaskExpansionModeConverter,
                    (TObj obj) => {
                        IPCB_Primitive2 primitive2 = obj as IPCB_Primitive2;
                        return primitive2.GetState_PasteMaskExpansionMode().ToString();
                    },
                    null, null);

                RegisterProperty<int>(
                    "Expansion.PasteMask",
                    (TObj obj) => {
                        return obj.GetState_PasteMaskExpansion();
                    },
                    Parent.SizeComparer, Parent.SizeConverter,
                    (TObj obj) => {
                        return DiffHelper.GetSizeStrFromCoord(obj.GetState_PasteMaskExpansion());
                    },
                    null, null);
            }

            if (CompareIsKeepOut)
            {
                // Unlike the restriction flags, IsKeepOut is always compared, so a primitive that
                // turns into a keep-out, or stops being one, shows as a change. When one object is
                // added alone, it is still recorded only if it is a keep-out.
                RegisterProperty<bool>(
                    "IsKeepOut",
                    (TObj obj) => {
                        return obj.GetState_IsKeepout();
                    },
                    null, null,
                    null,
                    (TObj obj1, TObj obj2) => {
                        // Always compare the primitive KeepOut property
                        return false;
                    },
                    (TObj obj) => {
                        return IgnoreKeepOutAdd(obj);
                    });

                // Each restriction flag below compares only when either object is a keep-out and
                // is added only for keep-out objects. For example, two plain tracks with all flags
                // false produce no entries.
                RegisterProperty<bool>(
                    "IsKeepOutForTrack",
                    (TObj obj) => {
                        return (obj as IPCB_KeepoutRestrictions).GetState_IsKeepoutForTrack();
                    },
                    null, null,
                    null,
                    (TObj obj1, TObj obj2) => {
                        return IgnoreKeepOutCompare(obj1, obj2);
                    },
                    (TObj obj) => {
                        return IgnoreKeepOutAdd(obj);
                    });

                RegisterProperty<bool>(
                    "IsKeepOutForCopper",
                    (TObj obj) => {
                        return (obj as IPCB_KeepoutRestrictions).GetState_IsKeepoutForCopper();
                    },
                    null, null,
                    null,
                    (TObj obj1, TObj obj2) => {
                        return IgnoreKeepOutCompare(obj1, obj2);
                    },
                    (TObj obj) => {
                        return IgnoreKeepOutAdd(obj);
                    });

                RegisterProperty<bool>(
                    "IsKeepOutForVia",
                    (TObj obj) => {
                        return (obj as IPCB_KeepoutRestrictions).GetState_IsKeepoutForVia();
                    },
                    null, null,
                    null,
                    (TObj obj1, TObj obj2) => {
                        return IgnoreKeepOutCompare(obj1, obj2);
                    },
                    (TObj obj) => {
                        return IgnoreKeepOutAdd(obj);
                    });

                RegisterProperty<bool>(
                    "IsKeepOutForSMDPad",
                    (TObj obj) => {
                        return (obj as IPCB_KeepoutRestrictions).GetState_IsKeepoutForSMDPad();
                    },
                    null, null,
                    null,
                    (TObj obj1, TObj obj2) => {
                        return IgnoreKeepOutCompare(obj1, obj2);
                    },
                    (TObj obj) => {
                        return IgnoreKeepOutAdd(obj);
                    });

                RegisterProperty<bool>(
                    "IsKeepOutForTHPad",
                    (TObj obj) => {
                        return (obj as IPCB_KeepoutRestrictions).GetState_IsKeepoutForTHPad();
                    },
                    null, null,
                    null,
                    (TObj obj1, TObj obj2) => {
                        return IgnoreKeepOutCompare(obj1, obj2);
                    },
                    (TObj obj) => {
                        return IgnoreKeepOutAdd(obj);
                    });
            }

            // Teardrop state follows the same pattern: it is compared when either object is a
            // teardrop and is added only for teardrops.
            RegisterProperty<bool>(
                "IsTearDrop",
                (TObj obj) => {
                    return obj.GetState_TearDrop();
                },
                null, null,
                null,
                (TObj obj1, TObj obj2) => {
                    return IgnoreTearDropCompare(obj1, obj2);
                },
                (TObj obj) => {
                    return IgnoreTearDropAdd(obj);
                });

            // The union index is compared unless it is 0 on both sides. An added object records it
            // only when it is non-zero, which matches GetMetadata's use of the same index.
            RegisterProperty<int>(
                "UnionIndex",
                (TObj obj) => {
                    return EdpHelper.GetSimpleUnionIndex(obj);
                },
                null, null,
                null,
                (TObj obj1, TObj obj2) => {
                    return IgnoreUnionIndexCompare(obj1, obj2);
                },
                (TObj obj) => {
                    return IgnoreUnionIndexAdd(obj);
                });
        }

        #endregion
    }
}
