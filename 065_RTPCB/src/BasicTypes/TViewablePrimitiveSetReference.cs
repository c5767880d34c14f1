/*
 * Wraps viewable primitive ids in a set reference that converts implicitly to a struct carrying
 * only its pointer, from which the ids are read back.
 */
using Basic;

namespace BasicTypes;

public class TViewablePrimitiveSetReference : SetReference<TViewablePrimitiveId>
{
    public TViewablePrimitiveSetReference(params TViewablePrimitiveId[] values) : base(values) { }

    public static implicit operator Data(TViewablePrimitiveSetReference source) =>
        new() { Pointer = source.Pointer };

    public struct Data
    {
        public IntPtr Pointer;

        /// <summary>
        /// Uses the static base-class helper, so the ids come from the stored pointer alone.
        /// </summary>
        public TViewablePrimitiveId[] GetValues() => SetReference<TViewablePrimitiveId>.GetValues(Pointer);
    }
}
