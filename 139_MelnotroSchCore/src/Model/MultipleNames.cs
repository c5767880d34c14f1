/*
 * Holds a designator plus, for repeat names, an array of channel values, and turns them into
 * per-channel names. Subclasses call CreateInternal with their own constructor as the factory. It
 * parses the name and fills the values, taking each one from the child schematic's parent info
 * when present and otherwise from the numeric range. A null values array marks a plain name, which
 * every accessor treats as a single name with no channels.
 */
using System;
using System.Collections.Generic;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Sch.Core.Model
{
    public abstract class MultipleNames
    {
        /// <summary>
        /// Returned by GetValue for a plain name or for an index outside the values.
        /// </summary>
        public static readonly int NoChannel = -1;

        public string Designator { get; }
        private readonly int[] values;

        public int Count
        {
            get
            {
                // Plain names report 0 here even though GetNames still yields one name for them.
                return IsRepeat ? values.Length : 0;
            }
        }

        public bool IsRepeat
        {
            get
            {
                return values != null;
            }
        }

        protected MultipleNames(string designator, int[] values)
        {
            Designator = designator;
            this.values = values;
        }

        protected static T CreateInternal<T>(
            string name,
            Layer2Id id,
            SchematicEntry childSchematicEntry,
            Func<string, int[], T> instanceCreator
        ) where T : MultipleNames
        {
            if (DataModel.Utils.SheetSymbolUtils.IsRepeatName(name, out int from, out int to, out string designator))
            {
                // The range is inclusive: from 3 to 5 gives count 3 and, without schematic info,
                // values 3, 4 and 5.
                int count = to - from + 1;
                int[] values = new int[count];
                for (int i = 0; i < count; i++)
                {
                    SchematicEntryInfo schematicEntryInfo = childSchematicEntry?.GetParentSchematicInfo(id, i);
                    if (schematicEntryInfo != null)
                    {
                        values[i] = schematicEntryInfo.ChannelValue;
                    }
                    else
                    {
                        values[i] = from + i;
                    }
                }

                return instanceCreator(designator, values);
            }

            // Not a repeat name, so the whole name becomes the designator and values stays null.
            return instanceCreator(name, null);
        }

        public IEnumerable<string> GetNames()
        {
            if (IsRepeat)
            {
                for (int i = 0; i < Count; i++)
                {
                    yield return GetName(i);
                }
            }
            else
            {
                yield return Designator;
            }
        }

        public string GetName(int i)
        {
            if (!IsRepeat)
            {
                return Designator;
            }

            // An out-of-range i still produces a name, built with NoChannel as the value.
            return Designator.ConcatWithFromPool(GetValue(i));
        }

        public IReadOnlyList<int> GetValues()
        {
            return !IsRepeat ? Array.Empty<int>() : values;
        }

        public int GetValue(int i)
        {
            return IsRepeat
                ? i >= 0 && i < Count
                    ? values[i]
                    : NoChannel
                : NoChannel;
        }

        /// <summary>
        /// This is a linear scan, and it is always false for a plain name.
        /// </summary>
        public bool ContainsValue(int valueToCheck)
        {
            if (IsRepeat)
            {
                foreach (int value in values)
                {
                    if (value == valueToCheck)
                    {
                        return true;
                    }
                }
            }

            return false;
        }
    }
}
