/*
 * Shows a rule's ScopePartsCollection dictionary as an indexable collection that the UI can
 * observe. It listens through the editor's document context for property-change messages about its
 * source. When ScopeParts or "Values" change, it raises a Reset plus Count and indexer change
 * notifications, so bindings query the indexer again.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Editing;
using Melnotro.Infrastructure.Commands.Messages;

namespace Melnotro.ConstraintsManager.UI.Models.Rules;

public class ScopePartsCollection : INotifyCollectionChanged, INotifyPropertyChanged
{
    private const string CountString = "Count";
    /// <summary>
    /// "Item[]" is the property name WPF bindings listen for to refresh indexer paths.
    /// </summary>
    private const string IndexerName = "Item[]";

    private readonly IRuleEditor editor;
    private IRuleData source;

    public ScopePartsCollection(IRuleData source, IRuleEditor editor)
    {
        this.editor = editor;
        Source = source;
    }

    public IRuleData Source
    {
        get => source;
        private set
        {
            // Returning on the same source avoids removing and re-adding the same listener.
            if (source == value)
            {
                return;
            }

            if (source != null)
            {
                // The listener on the old source is removed before the new one is attached, so
                // only the current source is listened to.
                editor?.DocumentContext?.RemoveListener<IObjectPropertiesChangeMessage>(this, source,
                    OnSourcePropertiesChanged);
            }

            source = value;

            if (source != null)
            {
                editor?.DocumentContext?.AddListener<IObjectPropertiesChangeMessage>(this, source,
                    OnSourcePropertiesChanged);
            }
        }
    }

    public ObservableCollection<IScopeData> this[ScopeType scopeType]
    {
        get
        {
            // A scope type with no entry gives null, not an empty collection.
            if (!Source.ScopeParts.ContainsKey(scopeType))
            {
                return null;
            }

            // Each read returns a new copy, so changes to the returned collection do not reach
            // Source.
            return new ObservableCollection<IScopeData>(Source.ScopeParts[scopeType]);
        }
    }

    #region Methods

    public bool IsContainsScopeData(ScopeType scopeType, string layerName)
    {
        var contains = false;

        List<IScopeData> scopeDatas;
        // A missing scope type leaves scopeDatas null, and the method returns false.
        Source.ScopeParts.TryGetValue(scopeType, out scopeDatas);
        if (scopeDatas != null)
        {
            // Matches the layer name with string equality, which is case-sensitive.
            contains = Source.ScopeParts[scopeType].Any(p => p.Name == layerName);
        }

        return contains;
    }

    #endregion

    #region Event Handlers

    private void OnSourcePropertiesChanged(IObjectPropertiesChangeMessage message)
    {
        // Only ScopeParts or "Values" changes trigger a refresh; other property messages are
        // ignored.
        if (message.IsPropertyChanged(nameof(IRuleData.ScopeParts)) ||
            message.IsPropertyChanged("Values"))
        {
            NotifyCollectionChanged();
        }
    }

    public void NotifyCollectionChanged()
    {
        // Reset is used because the exact items that changed are not known, so listeners reload
        // everything.
        OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        OnPropertyChanged(CountString);
        OnPropertyChanged(IndexerName);
    }

    #endregion

    #region INotifyCollectionChanged Members

    public event NotifyCollectionChangedEventHandler CollectionChanged;

    #endregion

    #region INotifyPropertyChanged Members

    public event PropertyChangedEventHandler PropertyChanged;

    #endregion

    #region Notification Methods

    protected virtual void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
    {
        CollectionChanged?.Invoke(this, e);
    }

    protected virtual void OnPropertyChanged(
        [CallerMemberName] string propertyName = null)
    {
        PropertyChanged?.Invoke(this,
            new PropertyChangedEventArgs(propertyName));
    }

    #endregion
}
