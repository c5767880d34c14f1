/*
 * Abstract base for layers. Each concrete layer type maps to a LayerClass value through the class
 * attribute on the enum. The full name is built from that class's name attribute plus the layer
 * name. An optional sort key is set only through the two-argument constructor.
 */
using System;
using SDKImporter.KiCad;
using SDKImporter.Common;

namespace KiCadLib.PCB
{
    internal abstract class PCBLayer : PCBObject
    {
        private LayerClass layerClass;
        public abstract string Caption { get; }

        protected LayerClass LayerClass { get { return layerClass; } }

        public static LayerClass GetLayerClass(PCBLayer layer)
        {
            Type layerType = layer.GetType();
            // Compares the exact runtime type. A subclass with no LayerClass of its own therefore
            // throws here, and because the constructors call this method, its construction fails
            // too.
            foreach( LayerClass lc in Enum.GetValues(typeof(LayerClass)))
            {
                if (layerType.Equals(ClassAttribute.GetClass(lc)))
                    return lc;
            }
            throw new KiCadException("Unknown LayerClass for Type: "+layerType);
        }

        public static LayerClass LayerClassByClassName(String className)
        {
            foreach (LayerClass lc in Enum.GetValues(typeof(LayerClass)))
            {
                if (NameAttribute.NameInEnumValueNames(className, lc))
                    return lc;
            }
            // When no enum value claims the name, Undefined is returned rather than an exception.
            return LayerClass.Undefined;
        }

        public static String GetFullName(LayerClass layerClass, String name)
        {
            if (layerClass == LayerClass.Undefined)
                throw new KiCadException("Undefined LayerClass");
            // For a class whose name attribute is N and a layer named F.Cu, this gives N.F.Cu.
            return NameAttribute.GetName(layerClass) + "." + name;
        }

        public string Name { get; set; }
        public string FullName { get { return GetFullName(layerClass, Name); } }
        public bool GetSortKey(out long? result)
        {
            if (sortKey.HasValue)
            {
                result = sortKey;
                return true;
            }
            // Without a key, the out value is -1 and the method returns false.
            result = -1;
            return false;
        }

        private long? sortKey = null;

        protected PCBLayer(String name)
        {
            layerClass = GetLayerClass(this);
            Name = name;
        }

        protected PCBLayer(String name, Int32 sortKey)
        {
            layerClass = GetLayerClass(this);
            Name = name;
            this.sortKey = sortKey;
        }

        public override string ToString()
        {
            return FullName;
        }
    }
}
