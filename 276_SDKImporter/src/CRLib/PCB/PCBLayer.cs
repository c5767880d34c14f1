/*
 * Base for all layer kinds. Each layer finds its class at construction by matching its runtime
 * type against the class attribute on the LayerClass values. Its full name joins the class name
 * and the layer name with a dot. LayerList stores layers by that full name, drops duplicates and
 * counts layers per class, so callers can ask how many of each kind were added.
 */
using System;
using System.Collections.Generic;
using Common = SDKImporter.Common;
using Zuken = SDKImporter.Zuken;

namespace CRLib.PCB
{
    abstract class PCBLayer : PCBObject
    {
        public PCBLayer(string name)
        {
            // This runs in the base constructor, where GetType already gives the concrete
            // subclass; a type with no matching LayerClass throws here, so the layer is never
            // built.
            layerClass = GetLayerClass(this);
            Name = name;
        }

        //
        // abstraction
        //

        public abstract string Caption { get; }

        //
        // properties
        //

        private LayerClass layerClass;

        protected LayerClass LayerClass => layerClass;

        public string Name { get; set; }

        public string FullName => GetFullName(layerClass, Name);
        //
        // static
        //

        public static LayerClass GetLayerClass(PCBLayer layer)
        {
            Type layerType = layer.GetType();

            // Returns the first enum value whose attribute class equals the type exactly; a
            // subclass of a matched type does not match.
            foreach( LayerClass value in Enum.GetValues(typeof(LayerClass)))
            {
                if( layerType.Equals(Common.ClassAttribute.GetClass(value)))
                    return value;
            }

            throw new Zuken.ZukenException("Unknown LayerClass for Type: " + layerType);
        }

        /// <summary>
        /// Unlike GetLayerClass, an unknown name yields Undefined instead of throwing.
        /// </summary>
        static public LayerClass LayerClassByClassName(string className)
        {
            foreach(LayerClass value in Enum.GetValues(typeof(LayerClass)))
            {
                if(Common.NameAttribute.NameInEnumValueNames(className, value))
                    return value;
            }

            return LayerClass.Undefined;
        }

        public static string GetFullName(LayerClass layerClass, string name)
        {
            // Undefined is refused; any other class gives its name attribute, a dot and the name,
            // so a conductive layer "3" becomes that class's name followed by ".3".
            if (layerClass == LayerClass.Undefined)
                throw new Zuken.ZukenException("Undefined LayerClass");

            return Common.NameAttribute.GetName(layerClass) + "." + name;
        }

        //
        // queries
        //

        public bool GetSortKey(out long? result)
        {
            // Reads the "sortKey" property as an integer: false when it is absent, true with a
            // null result when its text does not parse.
            return TryGetPropertyValueI("sortKey", out result);
        }

        public override string ToString()
        {
            return FullName;
        }
    }

    class LayerList : Dictionary<string, PCBLayer>
    {
        private Dictionary<LayerClass, int> layerCounts = new Dictionary<LayerClass, int>();

        //
        // modifications
        //

        public void Add(PCBLayer layer)
        {
            // A second layer with the same full name is silently dropped and not counted; only
            // this method counts, and the inherited two-argument Add and the indexer bypass the
            // counts.
            if (!ContainsKey(layer.FullName))
            {
                base.Add(layer.FullName, layer);

                IncLayerCount(PCBLayer.GetLayerClass(layer));
            }
        }

        //
        // queries
        //

        public PCBLayer FindByFullName(string fullName)
        {
            PCBLayer result = null;

            if (TryGetValue(fullName, out result))
                return result;

            return null;
        }

        /// <summary>
        /// Builds the full name first, so Undefined throws; a name not present gives null.
        /// </summary>
        public PCBLayer GetByName(LayerClass layerClass, string name)
        {
            string fullName = PCBLayer.GetFullName(layerClass, name);

            return FindByFullName(fullName);
        }

        private void IncLayerCount(LayerClass layerClass)
        {
            int count = 0;
            layerCounts.TryGetValue(layerClass, out count); // count will set to 0, if TryGetValue fail.

            count++;

            layerCounts[layerClass] = count;
        }

        /// <summary>
        /// Zero for a class that was never added.
        /// </summary>
        public int GetCount(LayerClass layerClass)
        {
            int count;

            if (layerCounts.TryGetValue(layerClass, out count))
                return count;

            return 0;
        }
    }
}
