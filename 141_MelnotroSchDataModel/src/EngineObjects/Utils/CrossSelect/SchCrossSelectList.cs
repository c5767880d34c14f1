/*
 * Keeps three sorted maps from designator to a selected flag, one each for parts, pins and nets.
 * The map is chosen by the object type string "Part", "Pin" or "Net" in any case. Designator keys
 * also ignore case. An unknown type is ignored on add, reads as absent and unselected, and gives a
 * null designator. Index access follows sorted key order, so indices shift as items are added.
 */
using System;
using System.Collections.Generic;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils.CrossSelect
{
    public class SchCrossSelectList : ISCHCrossSelectList
    {
        private readonly SortedList<string, bool> partList;
        private readonly SortedList<string, bool> pinList;
        private readonly SortedList<string, bool> netList;

        public SchCrossSelectList()
        {
            this.partList = new SortedList<string, bool>( StringComparer.OrdinalIgnoreCase );
            this.pinList = new SortedList<string, bool>( StringComparer.OrdinalIgnoreCase );
            this.netList = new SortedList<string, bool>( StringComparer.OrdinalIgnoreCase );
        }

        /// <summary>
        /// Returns null for any other type string. Every caller has to handle that.
        /// </summary>
        private SortedList<string, bool> GetListByObjectType( string objectType )
        {
            if ( string.Equals( "Part", objectType, StringComparison.OrdinalIgnoreCase ) )
            {
                return this.partList;
            }

            if ( string.Equals( "Pin", objectType, StringComparison.OrdinalIgnoreCase ) )
            {
                return this.pinList;
            }

            if ( string.Equals( "Net", objectType, StringComparison.OrdinalIgnoreCase ) )
            {
                return this.netList;
            }

            return null;
        }

        #region ISchCrossSelectList

        public void AddItem( string objectType, string designator, bool selected )
        {
            SortedList<string, bool> list = GetListByObjectType( objectType );
            if ( list != null )
            {
                // The indexer adds or overwrites the entry. Adding "U1" as selected and then "u1"
                // as not selected leaves one entry, marked not selected.
                list[ designator ] = selected;
            }
        }

        public string ItemDesignator( string objectType, int index )
        {
            SortedList<string, bool> list = GetListByObjectType( objectType );

            // The index is a position in ordinal, case-insensitive order, so with "U2" and "U10"
            // present, index 0 is "U10". An out-of-range index throws ArgumentOutOfRangeException.
            return list?.Keys[ index ];
        }

        public bool ItemSelected( string objectType, string designator )
        {
            // Checked first because a SortedList throws on a null key.
            if ( designator == null )
            {
                return false;
            }

            SortedList<string, bool> list = GetListByObjectType( objectType );
            if ( list == null )
            {
                return false;
            }

            // An entry that exists but is not selected returns false, the same as a missing one.
            // DesignatorExists tells the two apart.
            return list.TryGetValue( designator, out bool value ) && value;
        }

        public bool DesignatorExists( string objectType, string designator )
        {
            if ( designator == null )
            {
                return false;
            }

            SortedList<string, bool> list = GetListByObjectType( objectType );
            if ( list == null )
            {
                return false;
            }

            return list.ContainsKey( designator );
        }

        public int GetTotalCount()
        {
            // Counts entries across the three lists. Items added with an unknown type were never
            // stored, so they are not counted.
            return GetPartCount() + GetPinCount() + GetNetCount();
        }

        public int GetPartCount()
        {
            return this.partList.Count;
        }

        public int GetPinCount()
        {
            return this.pinList.Count;
        }

        public int GetNetCount()
        {
            return this.netList.Count;
        }

        public void Clear()
        {
            this.partList.Clear();
            this.pinList.Clear();
            this.netList.Clear();
        }
        #endregion
    }
}
