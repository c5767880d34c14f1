/*
 * Measures text through a painter obtained once at construction and turns the result into a
 * rectangle anchored at a given point. Measured width and height are cached per font and string in
 * a concurrent dictionary, so repeated requests for the same text do not call the painter again.
 */
using Melnotro.Sch.DataModel.Utils;
using Basic;
using System;
using System.Collections.Concurrent;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils
{
    public class StringSizeCalculator : Melnotro.Sch.Interfaces.Objects.IStringSizeCalculator
    {
        readonly ConcurrentDictionary<string, rt_basic.TLocation> cache = new ConcurrentDictionary<string, rt_basic.TLocation>();
        SCHInterfaces.ISCHPainter painter;

        /// <summary>
        /// Construction throws AccessViolationException when the factory returns no painter, so
        /// every instance that exists holds a painter.
        /// </summary>
        internal StringSizeCalculator()
        {
            InitializePainter();
        }

        private void InitializePainter()
        {
            painter = PainterFactory.Instance.GetPainter();
            if (painter is null)
            {
                throw new AccessViolationException("StringSizeCalculator initialization failed");
            }
        }

        public TCoordRect GetStringBounds(rt_basic.TLocation location, string s, int fontId)
        {
            // The key joins the font id and the text. For example, font 3 with "R1" gives "3_R1",
            // and the same text in another font is measured separately.
            var key = $"{fontId}_{s}";
            if (!cache.TryGetValue(key, out rt_basic.TLocation size))
            {
                // On a cache miss, size starts as default (0,0) and the painter fills X and Y by
                // reference. If two threads measure the same key, TryAdd keeps the entry that was
                // added first.
                painter.GetStringWidthAndHeight(ref size.X, ref size.Y, s, fontId, false);

                cache.TryAdd(key, size);
            }

            // The rectangle grows right and up from the location. At (100,200) with size (40,12)
            // it spans Left 100, Bottom 200, Right 140 and Top 212.
            return new TCoordRect
            {
                Left = location.X,
                Bottom = location.Y,
                Right = location.X + size.X,
                Top = location.Y + size.Y
            };
        }
    }
}
