/*
 * Holds the user's custom parameter columns and relays two events. Changed fires after the whole
 * list is replaced or a single column is added. ItemChanged fires when any held column raises
 * PropertyChanged. Every column is subscribed through AddItem, and Assign unsubscribes the old
 * columns before clearing, so a replaced column stops forwarding its changes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Melnotro.ActiveBOM.Server.Columns.Core;

/// <summary>
/// The user's custom columns: replaced or added to as a whole (Changed) and followed in their
/// properties (ItemChanged, the column as sender).
/// </summary>
public class CustomColumnsSet : IEnumerable<BomParameterColumn>
{
    private readonly List<BomParameterColumn> columns = new();

    public event EventHandler Changed;
    public event PropertyChangedEventHandler ItemChanged;

    public void Assign(IEnumerable<BomParameterColumn> newColumns)
    {
        // Unsubscribing before Clear keeps columns that are removed from reaching ItemChanged.
        foreach (var column in columns)
            column.PropertyChanged -= OnItemChanged;
        columns.Clear();
        foreach (var column in newColumns)
            AddItem(column);
        // Raised once per Assign, after all the new columns are subscribed.
        Changed?.Invoke(this, EventArgs.Empty);
    }

    public void Add(BomParameterColumn column)
    {
        AddItem(column);
        Changed?.Invoke(this, EventArgs.Empty);
    }

    private void AddItem(BomParameterColumn column)
    {
        columns.Add(column);
        column.PropertyChanged += OnItemChanged;
    }

    /// <summary>
    /// A column that is not a BomParameterColumn is never contained.
    /// </summary>
    public bool Contains(BomColumn column) => column is BomParameterColumn custom && columns.Contains(custom);

    public bool TryGetByName(string parameterName, out BomColumn column)
    {
        // Returns the first column whose ParameterName matches exactly, case included. When none
        // matches, column is null and the method returns false.
        column = columns.FirstOrDefault(c => c.ParameterName == parameterName);
        return column != null;
    }

    /// <summary>
    /// Forwards the event with the column, not this set, as the sender.
    /// </summary>
    private void OnItemChanged(object sender, PropertyChangedEventArgs e) => ItemChanged?.Invoke(sender, e);

    public IEnumerator<BomParameterColumn> GetEnumerator() => columns.GetEnumerator();

    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
}
