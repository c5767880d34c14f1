/*
 * Supplies schematic helpers: shared layout lengths per unit system, snapping of coordinates to a
 * 1000000-unit step, and filtered walks over the objects in a schematic container. Every public
 * ItemsAction and FirstOrDefault overload ends in the private ItemsAction. That method creates an
 * iterator over all levels, filters it by a set of object IDs, passes each object of type T to a
 * callback until the callback returns true, and then destroys the iterator. The overloads that
 * take one object ID first wrap it in a one-element TObjectSet.
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

namespace TaskingPinMapper.Common
{
    public static class SchHelper
    {
        /// <summary>
        /// Built once and shared by every caller that asks GetValues for the matching unit system.
        /// </summary>
        public static readonly SchValues ImperialValues = new SchValues(Rt_Schematic.TUnitSystem.eImperial);
        public static readonly SchValues MetricValues = new SchValues(Rt_Schematic.TUnitSystem.eMetric);
        /// <summary>
        /// Declared after ImperialValues and MetricValues because static initializers run in
        /// textual order; if it came first, both entries would be null.
        /// </summary>
        public static readonly ListDictionary Values = new ListDictionary
        {
            {Rt_Schematic.TUnitSystem.eImperial, ImperialValues},
            {Rt_Schematic.TUnitSystem.eMetric, MetricValues},
        };

        public static rt_basic.TLocation Copy(this rt_basic.TLocation point)
        {
            return point;
        }

        /// <summary>
        /// Moves value up to the next multiple of 1000000 strictly above it: 2500000 gives 2500000
        /// + 1000000 - 500000 = 3000000, and an exact multiple such as 3000000 gives 4000000.
        /// </summary>
        public static int CalcInGrid(int value)
        {
            return value + 1000000 - value % 1000000;
        }

        /// <summary>
        /// Snaps X and Y separately with the integer overload and returns the changed point.
        /// </summary>
        public static rt_basic.TLocation CalcInGrid(this rt_basic.TLocation point)
        {
            point.X = CalcInGrid(point.X);
            point.Y = CalcInGrid(point.Y);
            return point;
        }

        /// <summary>
        /// The ListDictionary indexer yields null for a missing key, so a unit system other than
        /// imperial or metric returns null instead of throwing.
        /// </summary>
        public static SchValues GetValues(this Rt_Schematic.TUnitSystem unitSystem)
        {
            return (SchValues)Values[unitSystem];
        }

        public static void ItemsAction<T>(this Rt_Schematic.ISch_BasicContainer container, Rt_Schematic.TObjectId objectId, Action<T> action) where T : class, Rt_Schematic.ISch_BasicContainer
        {
            container.ItemsAction(new SCH.TObjectSet { objectId }, action);
        }

        public static T FirstOrDefault<T>(this Rt_Schematic.ISch_BasicContainer container, Rt_Schematic.TObjectId objectId, Func<T, bool> func) where T : class, Rt_Schematic.ISch_BasicContainer
        {
            if (func == null) throw new ArgumentNullException("func");

            return container.FirstOrDefault<T>(new SCH.TObjectSet { objectId }, func);
        }

        /// <summary>
        /// Adapts action into a callback that always returns false, so the walk never stops early
        /// and every matching object is visited.
        /// </summary>
        public static void ItemsAction<T>(this Rt_Schematic.ISch_BasicContainer container, SCH.TObjectSet objectIdList, Action<T> action) where T : class, Rt_Schematic.ISch_BasicContainer
        {
            if (action == null) throw new ArgumentNullException("action");

            container.ItemsAction(objectIdList, (T m) =>
            {
                action(m);
                return false;
            });
        }

        /// <summary>
        /// result starts as default(T), which is null for this class-constrained T, and stays null
        /// when no object passes func. The callback returns true after the first match to end the
        /// walk.
        /// </summary>
        public static T FirstOrDefault<T>(this Rt_Schematic.ISch_BasicContainer container, SCH.TObjectSet objectIdList, Func<T, bool> func) where T : class, Rt_Schematic.ISch_BasicContainer
        {
            var result = default(T);

            if (func == null) throw new ArgumentNullException("func");

            container.ItemsAction(objectIdList, (T m) =>
            {
                if (func(m))
                {
                    result = m;
                    return true;
                }
                return false;
            });

            return result;
        }


        /// <summary>
        /// Walks the container's objects at every nesting level, filtered by objectIdList, and
        /// stops when func returns true. A null or empty set is replaced by every TObjectId value
        /// so that no type is filtered out. An empty set passed in is filled in place, so the
        /// caller's set holds all IDs afterwards.
        /// </summary>
        private static void ItemsAction<T>(this Rt_Schematic.ISch_BasicContainer container, SCH.TObjectSet objectIdList, Func<T, bool> func) where T : class, Rt_Schematic.ISch_BasicContainer
        {
            var iterator = SCH.ISch_BasicContainerHelper.SchIterator_Create(container);
            iterator.SetState_IterationDepth(Rt_Schematic.TIterationDepth.eIterateAllLevels);

            if (objectIdList == null)
            {
                objectIdList = new SCH.TObjectSet();
            }
            if (objectIdList.Count == 0)
            {
                foreach (Rt_Schematic.TObjectId objectId in Enum.GetValues(typeof(Rt_Schematic.TObjectId)).Cast<Rt_Schematic.TObjectId>())
                {
                    objectIdList.Add(objectId);
                }
            }
            // The filter is added after the set is complete and before FirstSchObject starts the
            // walk.
            SCH.ISch_IteratorHelper.AddFilter_ObjectSet(iterator, objectIdList);

            // An object that is not a T is passed over, and the walk goes on to the next object.
            var item = SCH.ISch_IteratorHelper.FirstSchObject(iterator);
            while (item != null)
            {
                if (item is T schObject && func(schObject)) break;
                item = SCH.ISch_IteratorHelper.NextSchObject(iterator);
            }

            // Runs after the loop, so the iterator is released whether the walk ended on a match
            // or ran out of objects.
            SCH.ISch_BasicContainerHelper.SchIterator_Destroy(container, ref iterator);
        }
    }

    /// <summary>
    /// Holds layout lengths in schematic coordinate units for one unit system. The imperial values
    /// are multiples of 100000. Each metric value equals a constant in SchConst; for example,
    /// 29527559 is C75u0MM and 984252 is C2u5MM. Any other unit system makes the constructor throw
    /// ArgumentOutOfRangeException.
    /// </summary>
    public class SchValues
    {
        public SchValues(Rt_Schematic.TUnitSystem unitSystem)
        {
            switch (unitSystem)
            {
                case Rt_Schematic.TUnitSystem.eImperial:
                    WireLength = 3000000;
                    PortColWidth = 2700000;
                    PortWidth = 10000000;
                    PortUnitHeight1 = 200000;
                    PortUnitHeight2 = 300000;
                    PortXOffset1 = 100000;
                    PortYOffset1 = 100000;
                    PortXOffset2 = 2800000;
                    PortYOffset2 = 200000;
                    PartXOffset1 = 1000000;
                    PartYOffset1 = 1200000;
                    PartXOffset2 = 1800000;
                    PartYOffset2 = 1800000;
                    PrefSheetWidthOffset1 = 800000;
                    LabelXOffset = 100000;
                    LabelYOffset = 100000;
                    NoErcxOffset = 100000;
                    NoErcyOffset = 100000;
                    SheetSymbolXOffset1 = 3000000;
                    SheetSymbolDefaultWidth = 3000000;
                    PinLength = 300000;
                    XOffset = 1800000;
                    YOffset = 1800000;
                    HarnessEntryXOffset = 1000000;
                    break;
                case Rt_Schematic.TUnitSystem.eMetric:
                    WireLength = 29527559;
                    PortColWidth = 27559055;
                    PortWidth = 23622047;
                    PortUnitHeight1 = 1968504;
                    PortUnitHeight2 = 2952756;
                    PortXOffset1 = 984252;
                    PortYOffset1 = 984252;
                    PortXOffset2 = 27559055;
                    PortYOffset2 = 1968504;
                    PartXOffset1 = 9842520;
                    PartYOffset1 = 11811024;
                    PartXOffset2 = 17716535;
                    PartYOffset2 = 17716535;
                    PrefSheetWidthOffset1 = 7874016;
                    LabelXOffset = 984252;
                    LabelYOffset = 984252;
                    NoErcxOffset = 984252;
                    NoErcyOffset = 984252;
                    SheetSymbolXOffset1 = 29527559;
                    SheetSymbolDefaultWidth = 29527559;
                    PinLength = 2952756;
                    XOffset = 17716535;
                    YOffset = 17716535;
                    HarnessEntryXOffset = 9842520;
                    break;
                default:
                    throw new ArgumentOutOfRangeException(String.Format("{0} was not implemented", unitSystem));
            }

            // Set after the switch, so both unit systems share this height.
            MaxPortHeight = 15000000;
        }

        public int WireLength { get; private set; }
        public int PortColWidth { get; private set; }
        public int PortWidth { get; private set; }
        public int PortUnitHeight1 { get; private set; }
        public int PortUnitHeight2 { get; private set; }
        public int PortXOffset1 { get; private set; }
        public int PortYOffset1 { get; private set; }
        public int PortXOffset2 { get; private set; }
        public int PortYOffset2 { get; private set; }
        public int PartXOffset1 { get; private set; }
        public int PartYOffset1 { get; private set; }
        public int PartXOffset2 { get; private set; }
        public int PartYOffset2 { get; private set; }
        public int PrefSheetWidthOffset1 { get; private set; }
        public int LabelXOffset { get; private set; }
        public int LabelYOffset { get; private set; }
        public int NoErcxOffset { get; private set; }
        public int NoErcyOffset { get; private set; }
        public int SheetSymbolXOffset1 { get; private set; }
        public int SheetSymbolDefaultWidth { get; private set; }
        public int MaxPortHeight { get; private set; }
        public int PinLength { get; private set; }
        public int XOffset { get; private set; }
        public int YOffset { get; private set; }
        /// <summary>
        /// Unlike the other lengths, this one has a public setter. Because ImperialValues and
        /// MetricValues are shared instances, a change made through them is seen by every later
        /// user.
        /// </summary>
        public int HarnessEntryXOffset { get; set; }
    }
}
