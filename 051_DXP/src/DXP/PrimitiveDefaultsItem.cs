/*
 * Immutable defaults entry that stores a caption, image source, group name, primitive object and
 * unit system given at construction and returns them through getters. The short constructor uses
 * an empty image source and unit system 0. The measure-unit interface is implemented explicitly
 * and returns the same unit-system value, so both interfaces report one number.
 */
using RT_ClientServerInterface;

namespace DXP
{
    public class PrimitiveDefaultsItem : IPrimitiveDefaultsItem, IPrimitiveDefaultItemSupportMeasureUnits
    {
        private readonly string caption;
        private readonly string imageSource;
        private readonly object primitive;
        private readonly string groupName;
        private readonly int unitSystem;

        public PrimitiveDefaultsItem(string caption, string groupName, object primitive)
            : this(caption, "", groupName, primitive, 0)
        {
        }

        public PrimitiveDefaultsItem(string caption, string imageSource, string groupName, object primitive, int unitSystem)
        {
            this.caption = caption;
            this.imageSource = imageSource;
            this.primitive = primitive;
            this.groupName = groupName;
            this.unitSystem = unitSystem;
        }

        public string GetCaption()
        {
            return caption;
        }

        public string GetGroupName()
        {
            return groupName;
        }

        public string GetImageSource()
        {
            return imageSource;
        }

        public object GetPrimitive()
        {
            return primitive;
        }

        public int GetUnitSystem()
        {
            return unitSystem;
        }

        int IPrimitiveDefaultItemSupportMeasureUnits.GetMeasureUnit() => unitSystem;
    }
}
