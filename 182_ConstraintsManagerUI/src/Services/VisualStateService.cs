/*
 * Keeps the view's layout state: the splitter position, column widths for each data domain, and
 * which tree nodes are expanded. All three live in memory, and only the first two go to the
 * settings service under the "ViewOptions" section. The splitter position is read lazily on first
 * get and written on every change. Column widths are stored as one JSON text: LoadState replaces
 * the whole map from it and SaveState writes it back. Failed reads or writes are swallowed, so the
 * in-memory state stays as it was.
 */
using System;
using System.Collections.Generic;
using ConstraintsManager.Contracts.Services;
using System.Runtime.Serialization.Json;
using System.IO;
using ConstraintsManager.Contracts.DataModels;
using System.Globalization;
using ConstraintsManager.Contracts.DataModels.Scopes;

namespace ConstraintsManager.UI.Services
{
    public class VisualStateService : IVisualStateService
    {
        private readonly ISettingsService settingsService;
        private double? splitterPosition;
        /// <summary>
        /// A domain or node with no entry here counts as expanded. No method in this class writes
        /// this map to settings.
        /// </summary>
        private readonly Dictionary<DataDomain, Dictionary<IScopeData, bool>> expandedStates = new ( );
        /// <summary>
        /// Not readonly because LoadState swaps in a whole new dictionary.
        /// </summary>
        private Dictionary<DataDomain, Dictionary<string, int>> columnSizeStates = new ( );

        public VisualStateService ( ISettingsService settingsService )
        {
            this.settingsService = settingsService;
        }

        public double? SplitterPosition
        {
            // A null field triggers a settings read. If nothing is stored, the field stays null
            // and the next get reads settings again.
            get => splitterPosition ?? (splitterPosition = ReadSplitterPosition ( ));
            set
            {
                // Nullable Equals treats two nulls as equal, so an unchanged value causes no
                // write. Setting null clears the cache without writing, so the next get reads the
                // stored value again.
                if ( splitterPosition.Equals ( value ) ) return;
                splitterPosition = value;
                if ( splitterPosition.HasValue )
                    SaveSplitterPosition ( splitterPosition.Value );
            }
        }

        public void LoadState ( )
        {
            try
            {
                var json = settingsService.ReadSection ( "ViewOptions", "ColumnSizes" );
                // With nothing stored, the sizes already in memory are kept.
                if ( string.IsNullOrEmpty ( json ) ) return;

                var serializer = new DataContractJsonSerializer ( typeof ( Dictionary<DataDomain, Dictionary<string, int>> ) );
                using var stream = new MemoryStream ( );
                var writer = new StreamWriter ( stream );
                writer.Write ( json );
                // The text must be flushed into the stream before rewinding, or the serializer
                // would read an empty stream.
                writer.Flush ( );
                stream.Position = 0;
                // Any sizes set before this call are dropped, not merged.
                columnSizeStates = ( Dictionary<DataDomain, Dictionary<string, int>> ) serializer.ReadObject ( stream );
            }
            catch ( Exception )
            {
            }
        }

        public void ClearColumnSizeStates ( DataDomain domain )
        {
            // Only column widths are cleared; expansion states for the domain stay.
            if ( columnSizeStates.ContainsKey ( domain ) ) columnSizeStates.Remove ( domain );
        }

        public bool GetNodeExpandedState ( DataDomain domain, IScopeData node )
        {
            if ( !expandedStates.TryGetValue ( domain, out var domainStates ) ) return true;
            // For example, a node stored as false gives false, while an unknown node gives true.
            return !domainStates.TryGetValue ( node, out var val ) || val;
        }

        public void SetNodeExpandedState ( DataDomain domain, IScopeData node, bool isExpanded )
        {
            if ( !expandedStates.TryGetValue ( domain, out var domainStates ) )
            {
                domainStates = [ ];
                expandedStates.Add ( domain, domainStates );
            }
            domainStates [ node ] = isExpanded;
        }

        public int GetColumnSizeState ( DataDomain domain, string columnName )
        {
            if ( !columnSizeStates.TryGetValue ( domain, out var domainStates ) ) return 0;
            // A missing domain or column gives 0, the same as a stored width of 0.
            return !domainStates.TryGetValue ( columnName, out var val ) ? 0 : val;
        }

        public void SetColumnSizeState ( DataDomain domain, string columnName, int size )
        {
            if ( !columnSizeStates.TryGetValue ( domain, out var domainStates ) )
            {
                domainStates = [ ];
                columnSizeStates.Add ( domain, domainStates );
            }
            // Replaces any earlier width for the same column.
            domainStates [ columnName ] = size;
        }

        public void SaveState ( )
        {
            try
            {
                var serializer = new DataContractJsonSerializer ( typeof(Dictionary<DataDomain, Dictionary<string, int>> ) );
                using var stream = new MemoryStream ( );
                serializer.WriteObject ( stream, columnSizeStates );
                // Rewinds after writing so ReadToEnd returns the whole JSON text.
                stream.Position = 0;
                var json = new StreamReader ( stream ).ReadToEnd ( );
                settingsService.WriteSection ( "ViewOptions", "ColumnSizes", json );
            }
            catch ( Exception )
            {
            }
        }

        private double? ReadSplitterPosition ( )
        {
            try
            {
                var section = settingsService.ReadSection ( "ViewOptions", "SplitterPosition" );
                if ( string.IsNullOrEmpty ( section ) ) return null;
                // Invariant culture matches how SaveSplitterPosition formats the number, so a
                // value like 0.5 reads back the same under any locale.
                double.TryParse ( section, NumberStyles.Any, CultureInfo.InvariantCulture, out var position );
                return position;
            }
            catch ( Exception )
            {
                return null;
            }
        }

        private void SaveSplitterPosition ( double position )
        {
            try
            {
                var section = position.ToString ( CultureInfo.InvariantCulture );
                settingsService.WriteSection ( "ViewOptions", "SplitterPosition", section );
            }
            catch ( Exception )
            {
            }
        }
    }
}
