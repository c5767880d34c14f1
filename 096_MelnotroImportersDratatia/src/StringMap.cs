/*
 * Groups string values, each with an optional object, into named sections, kept as a keyed list
 * whose objects are per-section lists. AddStringObject finds the section key and creates an empty
 * list under it on first use, then appends the value and object to that list. A section therefore
 * appears only once something has been added to it. Lookups go through GetSections and
 * GetSectionCount, which are reached by the indexer or by the SectionCount and Sections helper
 * structs. Those structs hold a back-reference to the map, which TStringMapInit sets. An unknown
 * section gives null or zero.
 */
using Melnotro.Importers.Allegro.Utils;
using Melnotro.Importers.Common;
using Melnotro.Importers.Common.Collections;

namespace Melnotro.Importers.Dratatia
{
    public static class StringMap
    {
        public class TStringMap : StringList<StringList<object>>
        {
            /// <summary>
            /// Filled by TStringMapInit; until then it is a default struct whose outer reference is
            /// null.
            /// </summary>
            private TStringMap._SectionCount sectionCount;

            private TStringMap._Sections sections;

            private int GetSectionCount(string aSection)
            {
                int result = 0;
                int index = this.IndexOfKey<StringList<object>>(aSection);
                if (index == -1)
                {
                    return result;
                }
                // Each section added through AddStringObject gets a new list, so the object here
                // is not expected to be null; the result is that list's entry count.
                result = this.GetObject(index)!.Count;
                return result;
            }

            private StringList<object>? GetSections(string aSection)
            {
                StringList<object>? result = null;
                int index = this.IndexOfKey<StringList<object>>(aSection);
                if (index == -1)
                {
                    return result;
                }
                result = this.GetObject(index);
                return result;
            }

            /// <summary>
            /// Must run TStringMapInit so both helper structs point back at this map before anyone
            /// indexes them.
            /// </summary>
            public TStringMap()
            {
                this.TStringMapInit();
            }

            public virtual void AddString(string aSection, string aValue)
            {
                this.AddStringObject(aSection, aValue, null);
            }

            public virtual void AddStringObject(string aSection, string aValue, object? aObject)
            {
                int index = this.IndexOfKey<StringList<object>>(aSection);
                if (index == -1)
                {
                    // This is the first value for the section, so register the key with an empty
                    // list and carry on with the index that Add returns.
                    index = this.Add<StringList<object>>(aSection, new StringList<object>());
                }
                StringList<object> sectionList = this.GetObject(index);
                // Duplicate values are appended again rather than merged, so two AddString calls
                // with the same pair make the count 2.
                sectionList.Add(aValue, aObject);
            }

            /// <summary>
            /// Returned by reference, so callers index the stored struct directly: after
            /// AddString("A", "x") and AddString("A", "y"), SectionCount["A"] gives 2 and
            /// SectionCount["B"] gives 0.
            /// </summary>
            public ref TStringMap._SectionCount SectionCount
            {
                get
                {
                    return ref this.sectionCount;
                }
            }

            public ref TStringMap._Sections Sections
            {
                get
                {
                    return ref this.sections;
                }
            }

            public StringList<object>? this[string aSection]
            {
                get
                {
                    return this.GetSections(aSection);
                }
            }

            /// <summary>
            /// Protected so derived maps can repeat setup; without it, indexing either helper
            /// struct dereferences a null outer and throws NullReferenceException.
            /// </summary>
            protected void TStringMapInit()
            {
                this.sectionCount = new TStringMap._SectionCount(this);
                this.sections = new TStringMap._Sections(this);
            }

            public struct _SectionCount
            {
                public _SectionCount(TStringMap outer)
                {
                    this.outer = outer;
                }

                public int this[string aSection]
                {
                    get
                    {
                        return this.outer.GetSectionCount(aSection);
                    }
                }

                private readonly TStringMap outer;
            }

            public struct _Sections
            {
                public _Sections(TStringMap outer)
                {
                    this.outer = outer;
                }

                public StringList<object>? this[string aSection]
                {
                    get
                    {
                        return this.outer.GetSections(aSection);
                    }
                }

                private readonly TStringMap outer;
            }
        }
    }
}
