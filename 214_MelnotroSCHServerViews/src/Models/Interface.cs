/*
 * View model for one design interface: it holds the interface's model kind, the names of its
 * connected functions and its signals, and resolves its schematic objects from SchHandle. Info
 * reports not applicable outside context, and not connected when no function is connected. As in
 * FunctionalBlock, the expand state lives in the shared dictionary under Identifier. Signals stays
 * null until AddSignals is called.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Melnotro.Edp.Interfaces.Extenstions;
using Melnotro.SCH.ServerViews.Properties;
using Melnotro.Views.Common.Behaviors;
using Melnotro.Views.Common.Utils;
using EDP;
using SCHInterfaces;

namespace Melnotro.SCH.ServerViews.Models
{
    public class Interface : ModelBase, IHierarchySource
    {
        private readonly Dictionary<string, bool> hierarchySource;

        public Interface(
            string schHandle,
            string text,
            Func<IReadOnlyList<string>, bool> getIsInContext,
            IEnumerable<string> implementingDocuments,
            string model,
            HashSet<string> connectedFunctions,
            Dictionary<string, bool> hierarchySource)
            : base(null, schHandle, text, getIsInContext, implementingDocuments)
        {
            this.hierarchySource = hierarchySource;
            Model = model;
            ConnectedFunctions = connectedFunctions;
        }

        public void AddSignals(IEnumerable<Signal> signals)
        {
            Signals = new ObservableCollection<Signal>(signals);
        }

        public string Model { get; }

        public ObservableCollection<Signal> Signals { get; private set; }

        public HashSet<string> ConnectedFunctions { get; }

        /// <summary>
        /// In context with an empty set gives NotConnectedText; in context with any connection
        /// gives no info.
        /// </summary>
        public override string Info => IsInContext
            ? ConnectedFunctions.IsEmpty()
                ? Resources.NotConnectedText
                : null
            : Resources.NotApplicableText;

        /// <summary>
        /// AddSignals must have run first, since Signals is null until then.
        /// </summary>
        public bool NotMapped => Signals.Any(signal => signal.Implementation is null);

        public bool ShowDetail
        {
            get => hierarchySource.TryGetValue(Identifier, out var value) && value;
            set
            {
                hierarchySource[Identifier] = value;
                OnPropertyChanged();
            }
        }

        private List<IGraphicalObject> graphicalObjects;

        /// <summary>
        /// Hides the base single-object property with a list that is computed once and cached; a
        /// null or empty handle returns null and is not cached.
        /// </summary>
        public IReadOnlyList<IGraphicalObject> GraphicalObject
        {
            get
            {
                if (graphicalObjects != null)
                {
                    return graphicalObjects;
                }

                if (string.IsNullOrEmpty(SchHandle))
                {
                    return null;
                }

                graphicalObjects = new List<IGraphicalObject>();
                // A handle containing '#' is decoded into a domain and '#'-separated child
                // handles, and each child is resolved as domain\child, e.g. children "a#b" give
                // two lookups; a failed decode caches an empty list.
                if (SchHandle.Contains("#"))
                {
                    if (!Utils.DecodeHandle(SchHandle, out var domainHandle, out var childrenHandles))
                    {
                        return graphicalObjects;
                    }

                    foreach (var childHandle in childrenHandles.Split('#'))
                    {
                        graphicalObjects.Add(Utils.GetGraphicalObjectBySchHandle(domainHandle + @"\" + childHandle));
                    }
                }
                else
                {
                    graphicalObjects.Add(Utils.GetGraphicalObjectBySchHandle(SchHandle));
                }

                return graphicalObjects;
            }
        }
    }
}
