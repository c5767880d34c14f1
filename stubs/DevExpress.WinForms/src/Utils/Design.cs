// Stand-in for DevExpress.Utils.Design and DevExpress.Utils.Serializing of the DevExpress WinForms
// suite (see the README's stand-ins): designer and layout-serialization attributes, which change
// nothing at run time.
using System;
using System.ComponentModel;

namespace DevExpress.Utils.Design
{
    public class ImageCollectionImagesConverter : TypeConverter { }

    [AttributeUsage(AttributeTargets.Property)]
    public class InheritableCollectionAttribute : Attribute { }
}

namespace DevExpress.Utils.Serializing
{
    public enum XtraSerializationVisibility { Hidden, Visible, Content, Collection, Reference, SimpleCollection, NameCollection }

    [Flags]
    public enum XtraSerializationFlags { None = 0, DefaultValue = 1, AutoScaleX = 2, AutoScaleY = 4, Cached = 8, UseAssign = 16 }

    [AttributeUsage(AttributeTargets.Property)]
    public class XtraSerializablePropertyAttribute : Attribute
    {
        public XtraSerializablePropertyAttribute() : this(XtraSerializationVisibility.Visible) { }
        public XtraSerializablePropertyAttribute(XtraSerializationVisibility visibility) : this(visibility, XtraSerializationFlags.None) { }
        public XtraSerializablePropertyAttribute(XtraSerializationVisibility visibility, XtraSerializationFlags flags) { Visibility = visibility; Flags = flags; }
        /// <summary>
        /// useCreateItem and useFindItem are ignored here and Flags stay None, whereas DevExpress
        /// keeps both values for its layout serializer.
        /// </summary>
        public XtraSerializablePropertyAttribute(bool collection, bool useCreateItem, bool useFindItem)
            : this(collection ? XtraSerializationVisibility.Collection : XtraSerializationVisibility.Visible) { }
        public XtraSerializationVisibility Visibility { get; }
        public XtraSerializationFlags Flags { get; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class XtraSerializablePropertyIdAttribute : Attribute
    {
        public XtraSerializablePropertyIdAttribute(int id) { Id = id; }
        public int Id { get; }
    }
}
