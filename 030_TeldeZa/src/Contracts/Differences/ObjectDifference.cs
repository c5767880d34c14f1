/*
 * Represents the difference found for one compared object: its identity (handle, group, kind, id),
 * paired base and target values for net, layer, primitives and the raw objects, and lists of
 * property differences and property values. Nested object differences sit inside
 * ObjectPropertyDifference and CollectionPropertyDifference entries, which forms a tree that
 * removal and expansion walk recursively. Most members are getters and setters exposed through
 * ICMP_ObjectDifference with marshaling attributes, where "Old" maps to the base side and "New" to
 * the target side. CopyFromObject rebuilds both lists with new entries, and Reverse swaps the
 * paired sides and flips Added and Removed.
 */
using TeldeZa.Helpers;
using RT_Comparison.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace TeldeZa.Contracts.Differences
{
    public class ObjectDifference : Difference, ICMP_ObjectDifference
    {
        /// <summary>
        /// Parameterless form for an empty instance that CopyFromObject or the setters fill in
        /// later, as ObjectPropertyDifference does when it copies.
        /// </summary>
        public ObjectDifference() : base(null, null) { }

        /// <summary>
        /// ChangesKind defaults to NotChanged, and the other optional values stay null when
        /// omitted.
        /// </summary>
        public ObjectDifference(string name, string displayText = null, string handle = null, string objectGroup = null, string objectKind = null,
            TCMP_ChangesKind changesKind = TCMP_ChangesKind.NotChanged)
            : base(name, displayText)
        {
            Handle = handle;
            ObjectGroup = objectGroup;
            ObjectKind = objectKind;
            ChangesKind = changesKind;
        }


        public string Handle { get; private set; }

        /// <summary>
        /// Reverse leaves this value as it is, unlike the paired _Base/_Target values.
        /// </summary>
        public uint ObjectId { get; set; }

        public string NetName_Base { get; set; }

        public string NetName_Target { get; set; }

        public string NetHandle_Base { get; set; }

        public string NetHandle_Target { get; set; }

        /// <summary>
        /// CopyFromObject copies these arrays by reference, so a copy and its source share the same
        /// array instances.
        /// </summary>
        public uint[] Primitives_Base { get; set; }

        public uint[] Primitives_Target { get; set; }

        /// <summary>
        /// Stored unsigned but exposed as int through GetOldLayerId and SetOldLayerId by a plain
        /// cast, so 4294967295 reads back as -1.
        /// </summary>
        public uint LayerId_Base { get; set; }

        public uint LayerId_Target { get; set; }

        public string ObjectValue { get; set; }

        public string ObjectGroup { get; private set; }

        public string ObjectKind { get; private set; }

        /// <summary>
        /// Reverse exchanges Added and Removed and leaves any other value unchanged.
        /// </summary>
        public TCMP_ChangesKind ChangesKind { get; private set; }

        /// <summary>
        /// GetOldObject returns this object, and CopyFromObject shares the reference instead of
        /// cloning the object.
        /// </summary>
        public object BaseObject { get; set; }

        public object TargetObject { get; set; }

        public string Metadata { get; set; }

        public int ApplyPriority { get; set; }

        /// <summary>
        /// The property has no setter, so the same list instance lives as long as this object and
        /// holders of it see every change.
        /// </summary>
        public List<PropertyDifference> PropertyDifferences { get; } = new List<PropertyDifference>();

        public List<PropertyValue> PropertyValues { get; } = new List<PropertyValue>();



        public override void CopyFromObject(Difference sourceDifference)
        {
            // The base fields are copied first and both lists are emptied, so a source that is not
            // an ObjectDifference leaves this object with empty lists.
            base.CopyFromObject(sourceDifference);
            PropertyDifferences.Clear();
            PropertyValues.Clear();
            var objDiff = sourceDifference as ObjectDifference;
            if (objDiff != null)
            {
                Id = objDiff.Id;
                Handle = objDiff.Handle;
                ObjectId = objDiff.ObjectId;
                NetName_Base = objDiff.NetName_Base;
                NetName_Target = objDiff.NetName_Target;
                NetHandle_Base = objDiff.NetHandle_Base;
                NetHandle_Target = objDiff.NetHandle_Target;
                Primitives_Base = objDiff.Primitives_Base;
                Primitives_Target = objDiff.Primitives_Target;
                LayerId_Base = objDiff.LayerId_Base;
                LayerId_Target = objDiff.LayerId_Target;
                ObjectValue = objDiff.ObjectValue;
                ObjectGroup = objDiff.ObjectGroup;
                ObjectKind = objDiff.ObjectKind;
                ChangesKind = objDiff.ChangesKind;
                BaseObject = objDiff.BaseObject;
                TargetObject = objDiff.TargetObject;
                Metadata = objDiff.Metadata;
                ApplyPriority = objDiff.ApplyPriority;
                foreach (var propertyDifference in objDiff.PropertyDifferences)
                {
                    // Each entry is rebuilt as the concrete type that matches its kind and then
                    // filled by CopyFrom, so the copy owns new property difference objects instead
                    // of sharing the source's.
                    PropertyDifference newPropDif =
                        CreatePropertyDifference(propertyDifference.GetKind());
                    newPropDif.CopyFrom(propertyDifference);
                    PropertyDifferences.Add(newPropDif);
                }

                foreach (var propValue in objDiff.PropertyValues)
                {
                    // Display text is passed as null, so the copy shows its name. For example,
                    // name "W" shown as "Width" is copied and shown as "W".
                    var newValue = new PropertyValue(propValue.Name, null, propValue.Value, propValue.Metadata);
                    PropertyValues.Add(newValue);
                }
            }
        }



        public override void Reverse()
        {
            // The base reversal runs first, then each _Base/_Target pair swaps. ObjectId, Handle,
            // ObjectValue and Metadata stay as they are.
            base.Reverse();
            (NetName_Target, NetName_Base) = (NetName_Base, NetName_Target);
            (NetHandle_Target, NetHandle_Base) = (NetHandle_Base, NetHandle_Target);
            (LayerId_Target, LayerId_Base) = (LayerId_Base, LayerId_Target);
            (Primitives_Target, Primitives_Base) = (Primitives_Base, Primitives_Target);
            (TargetObject, BaseObject) = (BaseObject, TargetObject);

            // Added becomes Removed and Removed becomes Added, and NotChanged or any other kind is
            // kept.
            switch (ChangesKind)
            {
                case TCMP_ChangesKind.Added:
                    ChangesKind = TCMP_ChangesKind.Removed;
                    break;

                case TCMP_ChangesKind.Removed:
                    ChangesKind = TCMP_ChangesKind.Added;
                    break;
            }

            // Each property difference reverses itself; for a SimplePropertyDifference that swaps
            // its old and new values and metadata.
            foreach (var pd in PropertyDifferences)
            {
                pd.Reverse();
            }
        }

        /// <summary>
        /// Maps a kind to a new, empty concrete instance. An unknown kind throws ArgumentException,
        /// which aborts CopyFromObject or AddNewPropertyDifference partway through.
        /// </summary>
        private PropertyDifference CreatePropertyDifference(TCMP_PropertyDifferenceKind kind)
        {
            switch (kind)
            {
                case TCMP_PropertyDifferenceKind.SimpleProperty:
                    return new SimplePropertyDifference();
                case TCMP_PropertyDifferenceKind.ObjectProperty:
                    return new ObjectPropertyDifference();
                case TCMP_PropertyDifferenceKind.CollectionProperty:
                    return new CollectionPropertyDifference();
                default:
                    throw new ArgumentException($"Unsupported property difference kind \"{kind}\"");
            }
        }

        [return: MarshalAs(UnmanagedType.BStr)]
        public string GetHandle()
        {
            return Handle;
        }

        [return: MarshalAs(UnmanagedType.BStr)]
        public string GetObjectGroup()
        {
            return ObjectGroup;
        }

        [return: MarshalAs(UnmanagedType.BStr)]
        public string GetObjectKind()
        {
            return ObjectKind;
        }

        public TCMP_ChangesKind GetChangesKind()
        {
            return ChangesKind;
        }

        [return: MarshalAs(UnmanagedType.Interface)]
        public ICMP_PropertyDifference GetPropertyDifference(int argIndex)
        {
            // Valid indexes run from 0 to Count - 1. With an empty list the bounds are 0 and -1,
            // so no index is in range.
            CommonHelper.CheckRange(0, PropertyDifferences.Count - 1, argIndex);
            // Returns the live entry, so changes made through the interface alter this difference
            // directly.
            return PropertyDifferences[argIndex];
        }

        public int GetPropertyDifferenceCount()
        {
            return PropertyDifferences.Count;
        }

        [return: MarshalAs(UnmanagedType.Interface)]
        public ICMP_PropertyValue GetPropertyValue(int argIndex)
        {
            CommonHelper.CheckRange(0, PropertyValues.Count - 1, argIndex);
            return PropertyValues[argIndex];
        }

        public int GetPropertyValueCount()
        {
            return PropertyValues.Count;
        }

        [return: MarshalAs(UnmanagedType.Interface)]
        public object GetOldObject()
        {
            return BaseObject;
        }

        [return: MarshalAs(UnmanagedType.Interface)]
        public object GetNewObject()
        {
            return TargetObject;
        }



        public override string ToString()
        {
            // Formats the kind, the quoted display text and the change state, for example Via "V1"
            // Added.
            return $"{ObjectKind} \"{DisplayText}\" {ChangesKind}";
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public void SetHandle([MarshalAs(UnmanagedType.BStr)] string argValue)
        {
            Handle = argValue;
        }

        public void SetObjectGroup([MarshalAs(UnmanagedType.BStr)] string argValue)
        {
            ObjectGroup = argValue;
        }

        public void SetObjectKind([MarshalAs(UnmanagedType.BStr)] string argValue)
        {
            ObjectKind = argValue;
        }

        public void SetChangesKind(TCMP_ChangesKind argValue)
        {
            ChangesKind = argValue;
        }

        [return: MarshalAs(UnmanagedType.Interface)]
        public ICMP_PropertyDifference AddNewPropertyDifference(TCMP_PropertyDifferenceKind argKind)
        {
            var diff = CreatePropertyDifference(argKind);
            PropertyDifferences.Add(diff);
            return diff;
        }

        public void DeletePropertyDifference(int argIndex)
        {
            CommonHelper.CheckRange(0, PropertyDifferences.Count - 1, argIndex);
            // Later entries shift down by one, so any index a caller holds past this point now
            // refers to the next entry.
            PropertyDifferences.RemoveAt(argIndex);
        }

        public void ClearPropertyDifferences()
        {
            PropertyDifferences.Clear();
        }

        [return: MarshalAs(UnmanagedType.Interface)]
        public ICMP_PropertyValue AddNewPropertyValue()
        {
            PropertyValue val = new PropertyValue();
            PropertyValues.Add(val);
            return val;
        }

        public void DeletePropertyValue(int argIndex)
        {
            CommonHelper.CheckRange(0, PropertyValues.Count - 1, argIndex);
            PropertyValues.RemoveAt(argIndex);
        }

        public void ClearPropertyValues()
        {
            PropertyValues.Clear();
        }

        public void SetOldObject([In, MarshalAs(UnmanagedType.Interface)] object argValue)
        {
            BaseObject = argValue;
        }

        public void SetNewObject([In, MarshalAs(UnmanagedType.Interface)] object argValue)
        {
            TargetObject = argValue;
        }

        public void AddPropertyDifference([MarshalAs(UnmanagedType.Interface)] ICMP_PropertyDifference argDifference)
        {
            // Only PropertyDifference subclasses are accepted, and any other implementation throws
            // with its display text in the message.
            if (!(argDifference is PropertyDifference diff))
            {
                throw new ArgumentException(@"Unsupported object """ + argDifference.GetDisplayText() + @"""");
            }
            PropertyDifferences.Add(diff);
        }

        public void AddPropertyValue([MarshalAs(UnmanagedType.Interface)] ICMP_PropertyValue argValue)
        {
            // Only PropertyValue instances are stored, and any other implementation throws with
            // its name in the message.
            if (!(argValue is PropertyValue val))
            {
                throw new ArgumentException(@"Unsupported object """ + argValue.GetName() + @"""");
            }
            PropertyValues.Add(val);
        }

        /// <summary>
        /// Searches the tree depth-first for a difference with the given Id, removes the first
        /// match and returns true, or returns false when nothing matches. A match among property
        /// differences removes that entry, and a match inside a collection removes it from Items. A
        /// match on an object property's nested difference removes the whole property entry.
        /// </summary>
        protected bool RemoveDifferenceInternal(uint difId)
        {
            foreach (var propDif in PropertyDifferences)
            {
                if (propDif.Id == difId)
                {
                    // The method returns right after the removal, so the foreach never advances
                    // over the changed list, which List<T> enumeration would reject.
                    PropertyDifferences.Remove(propDif);
                    return true;
                }
                else if (propDif is CollectionPropertyDifference collectionPropDif)
                {
                    foreach (var objDif in collectionPropDif.Items)
                    {
                        if (objDif.Id == difId)
                        {
                            collectionPropDif.Items.Remove(objDif);
                            return true;
                        }
                        else if (objDif.RemoveDifferenceInternal(difId))
                        {
                            return true;
                        }
                    }
                }
                else if (propDif is ObjectPropertyDifference objPropDif)
                {
                    if (objPropDif.ObjectDifference.Id == difId)
                    {
                        // The whole property entry is dropped rather than only its nested
                        // difference, so no entry is left pointing at a removed object.
                        PropertyDifferences.Remove(propDif);
                        return true;
                    }
                    else if (objPropDif.ObjectDifference.RemoveDifferenceInternal(difId))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        private bool NeedExpandingDefault(ObjectDifference objDiff)
        {
            // By default, differences of kind "ObjectClass" are still listed, but their children
            // are not expanded.
            return objDiff.GetObjectKind() != "ObjectClass";
        }

        /// <summary>
        /// Lazily yields nested object differences in pre-order, each child before its descendants,
        /// and descends only where needExpanding returns true. Simple property differences
        /// contribute nothing. For example, if A holds collection [B, C] and B holds object
        /// property D, full expansion gives B, D, C.
        /// </summary>
        public IEnumerable<ObjectDifference> ExpandObjectDifferencesInternal(Func<ObjectDifference, bool> needExpanding)
        {
            foreach (var propDif in PropertyDifferences)
            {
                if (propDif is CollectionPropertyDifference collPropDif)
                {
                    foreach (var objDif in collPropDif.Items)
                    {
                        yield return objDif;
                        if (needExpanding(objDif))
                        {
                            // The recursive result is collected with ToList before any of it is
                            // yielded, so the whole subtree is gathered at this point rather than
                            // lazily.
                            foreach (var diff in objDif.ExpandObjectDifferencesInternal(needExpanding).ToList())
                            {
                                yield return diff;
                            }
                        }
                    }
                }
                else if (propDif is ObjectPropertyDifference objPropDif)
                {
                    yield return objPropDif.ObjectDifference;
                    if (needExpanding(objPropDif.ObjectDifference))
                    {
                        foreach (var diff in objPropDif.ObjectDifference.ExpandObjectDifferencesInternal(needExpanding).ToList())
                        {
                            yield return diff;
                        }
                    }
                }
            }
        }

        private ICMP_ObjectDifferenceList ExpandObjectDifferencesInternalAndReturnList(
            Func<ObjectDifference, bool> needExpanding)
        {
            // Drains the lazy sequence completely into an ObjectDifferenceList for the interface
            // caller.
            var list = new ObjectDifferenceList();
            foreach (var diff in ExpandObjectDifferencesInternal(needExpanding))
            {
                list.Add(diff);
            }

            return list;
        }

        [return: MarshalAs(UnmanagedType.Interface)]
        public ICMP_ObjectDifferenceList ExpandObjectDifferences([MarshalAs(UnmanagedType.I1)] bool argRecursive)
        {
            // With argRecursive false, only direct children are returned. With true, descent
            // continues everywhere except below "ObjectClass" kinds.
            return ExpandObjectDifferencesInternalAndReturnList(diff => argRecursive && NeedExpandingDefault(diff));
        }

        [return: MarshalAs(UnmanagedType.Interface)]
        public ICMP_ObjectDifferenceList ExpandObjectDifferencesWithCallback(
            [In, MarshalAs(UnmanagedType.Interface)] ICMP_NeedExpandObjectDiffCallback argNeedExpandCallback)
        {
            // The caller's callback decides descent for each nested difference and is never asked
            // about this object itself.
            return ExpandObjectDifferencesInternalAndReturnList(diff => argNeedExpandCallback.NeedExpanding(diff));
        }

        public int GetOldLayerId()
        {
            // An unsigned-to-int cast, so 3000000000 reads as -1294967296.
            return (int)LayerId_Base;
        }

        public void SetOldLayerId(int argValue)
        {
            // Negative input wraps, so -1 is stored as 4294967295.
            LayerId_Base = (uint)argValue;
        }

        public int GetNewLayerId()
        {
            return (int)LayerId_Target;
        }

        public void SetNewLayerId(int argValue)
        {
            LayerId_Target = (uint)argValue;
        }

        [return: MarshalAs(UnmanagedType.BStr)]
        public string GetOldNetName()
        {
            return NetName_Base;
        }

        public void SetOldNetName([In, MarshalAs(UnmanagedType.BStr)] string argValue)
        {
            NetName_Base = argValue;
        }

        [return: MarshalAs(UnmanagedType.BStr)]
        public string GetNewNetName()
        {
            return NetName_Target;
        }

        public void SetNewNetName([In, MarshalAs(UnmanagedType.BStr)] string argValue)
        {
            NetName_Target = argValue;
        }

        [return: MarshalAs(UnmanagedType.BStr)]
        public string GetMetadata()
        {
            return Metadata;
        }

        public void SetMetadata([In, MarshalAs(UnmanagedType.BStr)] string argValue)
        {
            Metadata = argValue;
        }

        public int GetApplyPriority()
        {
            return ApplyPriority;
        }

        public void SetApplyPriority(int argValue)
        {
            ApplyPriority = argValue;
        }

        [return: MarshalAs(UnmanagedType.I1)]
        public bool RemoveDifference(uint argDifferenceId)
        {
            // Searches only below this object, so a match on this object's own Id is never found.
            return RemoveDifferenceInternal(argDifferenceId);
        }
    }
}
