/*
 * Adapts a RectangularPrimitiveImplementation to IRectangularPrimitiveImplementation by forwarding
 * each corner coordinate, size, area and rotation member to the adapted object. It is also the
 * base that FillImplementationAdapter extends. It derives from
 * KeepoutPrimitiveImplementationAdapter, so the members of that level come from the base class. No
 * value is checked or converted here, so any rules on corners, area or rotation are those of the
 * adapted object.
 */
using System;
using Melnotro.Pcb.DataModel.Common;
using Core3;
using DxpAdapters;
using Keepout_intf;
using RectObj_intf;

namespace Melnotro.Pcb.DataModel.ImplementationAdapters
{
    /// <summary>
    /// Left unsealed so more specific rectangles can derive from it; the fill adapter does, and
    /// overrides CreateNativeWrapper again.
    /// </summary>
    internal class RectangularPrimitiveImplementationAdapter : KeepoutPrimitiveImplementationAdapter,IRectangularPrimitiveImplementation
    {
        public RectangularPrimitiveImplementationAdapter(BaseImplementation adaptedObject) : base(adaptedObject)
        {
        }

        /// <summary>
        /// Yields a rectangular-primitive native wrapper; a derived adapter that overrides this
        /// gets its own kind instead.
        /// </summary>
        protected override IntPtr CreateNativeWrapper()
        {
            return NativeWrapperFactory.Instance.CreateRectangularPrimitiveWrapper(this);
        }

        public int GetProperty_X1()
        {
            return GetAdaptedObject<RectangularPrimitiveImplementation>().X1;
        }

        public void SetProperty_X1(int aValue)
        {
            GetAdaptedObject<RectangularPrimitiveImplementation>().X1 = aValue;
        }

        public int GetProperty_X2()
        {
            return GetAdaptedObject<RectangularPrimitiveImplementation>().X2;
        }

        public void SetProperty_X2(int aValue)
        {
            GetAdaptedObject<RectangularPrimitiveImplementation>().X2 = aValue;
        }

        public int GetProperty_Y1()
        {
            return GetAdaptedObject<RectangularPrimitiveImplementation>().Y1;
        }

        public void SetProperty_Y1(int aValue)
        {
            GetAdaptedObject<RectangularPrimitiveImplementation>().Y1 = aValue;
        }

        public int GetProperty_Y2()
        {
            return GetAdaptedObject<RectangularPrimitiveImplementation>().Y2;
        }

        public void SetProperty_Y2(int aValue)
        {
            GetAdaptedObject<RectangularPrimitiveImplementation>().Y2 = aValue;
        }

        public double GetProperty_Area()
        {
            return GetAdaptedObject<RectangularPrimitiveImplementation>().Area;
        }

        public void SetProperty_Area(double aValue)
        {
            GetAdaptedObject<RectangularPrimitiveImplementation>().Area = aValue;
        }

        public double GetProperty_Rotation()
        {
            return GetAdaptedObject<RectangularPrimitiveImplementation>().Rotation;
        }

        public void SetProperty_Rotation(double aValue)
        {
            GetAdaptedObject<RectangularPrimitiveImplementation>().Rotation = aValue;
        }

        /// <summary>
        /// This adapter offers only getters for height and width. Resizing through it goes via X1,
        /// X2, Y1, Y2 or SetState_NativeRectangle.
        /// </summary>
        public int GetProperty_RectHeight()
        {
            return GetAdaptedObject<RectangularPrimitiveImplementation>().RectHeight;
        }

        public int GetProperty_RectWidth()
        {
            return GetAdaptedObject<RectangularPrimitiveImplementation>().RectWidth;
        }

        public void SetState_NativeRectangle(int lowX, int lowY, int highX, int highY)
        {
            GetAdaptedObject<RectangularPrimitiveImplementation>().SetState_NativeRectangle(lowX, 
                     lowY, 
                     highX, 
                     highY);
        }

        /// <summary>
        /// The four values are passed by ref, so the adapted method can write the corners straight
        /// into the caller's variables. C# requires the caller to initialise them first.
        /// </summary>
        public void GetState_NativeRectangle(ref int lowX, ref int lowY, ref int highX, ref int highY)
        {
            GetAdaptedObject<RectangularPrimitiveImplementation>().GetState_NativeRectangle(ref lowX, 
                         ref lowY, 
                         ref highX, 
                         ref highY);
        }
    }
}
