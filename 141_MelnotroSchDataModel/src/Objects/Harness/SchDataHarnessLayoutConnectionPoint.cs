/*
 * Harness layout connection point that keeps connector entries, the unique ids of the bundles it
 * joins, display settings, a designator and a main physical model that is found lazily. Bundles
 * are stored only as ids; ConnectedBundlesCount and ConnectedBundle turn them into bundle objects
 * by scanning the owner's sheet once and caching the result until the id list is set again.
 * Connectors are keyed by their unique id, and AddConnector and RemoveConnector both find them
 * through GetConnectorByConnectorId. CopyFieldsTo gives the target its own copies of the
 * connectors, while SetDefault clears them along with the other settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RT_Memberwise.Attributes;
using RT_Memberwise.Enums;
using RT_SchDataModel;
using Rt_Report;
using Rt_Schematic;

using Melnotro.Sch.DataModel.Iterator;
using Melnotro.Sch.DataModel.Preferences;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Melnotro.Sch.Base.Utils;

namespace Melnotro.Sch.DataModel.Objects.Harness
{
    public class SchDataHarnessLayoutConnectionPoint : SchDataHarnessAssociatedPartsOwner, ISchDataHarnessLayoutConnectionPoint
    {
        public THarnessLayoutConnectionPointStyle Style { get; set; }

        private IReadOnlyList<string> connectedBundlesUniqueIds = ListUtils.EmptyStringList;
        public IReadOnlyList<string> ConnectedBundlesUniqueIds
        {
            get 
            {
                return connectedBundlesUniqueIds;
            }

            set
            {
                connectedBundlesUniqueIds = value ?? ListUtils.EmptyStringList;
                // Setting any new id list drops the resolved bundle cache, so the next count or
                // index call scans the sheet again; changes to the sheet itself do not clear this
                // cache.
                connectedBundles = null;
            }
        }

        /// <summary>
        /// Null means the ids have not been resolved yet; an empty list means they were resolved
        /// and nothing matched.
        /// </summary>
        private List<SchDataHarnessBundle> connectedBundles;

        public List<ISchDataHarnessLayoutConnectionPointConnector> Connectors { get; }

        public SchDataHarnessLayoutConnectionPoint(ISch_BasicContainer owner, TObjectId objectId)
            : base(owner, objectId)
        {
            Connectors = new List<ISchDataHarnessLayoutConnectionPointConnector>();

            // The designator has no owner and no text here; only its name is set.
            designator = new SchDataDesignator(null, TObjectId.eDesignator);
            designator.SetName("Designator");
        }

        public bool IsConnectedToAnyBundle()
        {
            // Uses the stored ids, so this can be true even when none of them resolves to a bundle
            // on the sheet.
            return ConnectedBundlesUniqueIds.Count > 0;
        }


        public bool ShowName { get; set; }
        public uint BorderColor { get; set; }

        private ISchDataImageParameter mainPhysicalModel;
        private bool mainPhysicalModelChecked;
        private ISchDataDesignator designator;

        public bool DesignatorLocked { get; set; }

        public override void CopyFieldsTo(ISchDataObject dataObject)
        {
            base.CopyFieldsTo(dataObject);

            var connectionPoint = dataObject as SchDataHarnessLayoutConnectionPoint;
            if (connectionPoint != null)
            {
                connectionPoint.Style = Style;
                // Assigned through the property so that the target's resolved bundle cache is
                // dropped as well.
                connectionPoint.ConnectedBundlesUniqueIds = ConnectedBundlesUniqueIds;
                connectionPoint.Connectors.Clear();
                connectionPoint.ShowName = ShowName;
                connectionPoint.BorderColor = BorderColor;
                connectionPoint.mainPhysicalModel = mainPhysicalModel;
                connectionPoint.mainPhysicalModelChecked = mainPhysicalModelChecked;
                connectionPoint.DesignatorLocked = DesignatorLocked;

                foreach (var connector in Connectors)
                {
                    // Each connector is rebuilt with the copy constructor, so the target gets its
                    // own pin lists and later pin edits on one side do not reach the other.
                    connectionPoint.Connectors.Add(new SchDataHarnessLayoutConnectionPointConnector(connector));
                }
            }
        }

        public override void SetDefault(TUnitSystem unit)
        {
            base.SetDefault(unit);

            // Every reset point gets this same name text, and nothing here makes it unique.
            SetText("CP1");
            SetAreaColor(SchDataColorPreferences.Instance.GetPortBorder());
            BorderColor = 12632256;
            Style = THarnessLayoutConnectionPointStyle.eNone;
            ConnectedBundlesUniqueIds = ListUtils.EmptyStringList;
            Connectors.Clear();
            ShowName = true;
            DesignatorLocked = false;
            ResetMainPhysicalModelCache();
        }

        public ISchDataHarnessLayoutConnectionPointConnector AddConnector(string connectorId, bool isAutoAssigned = false)
        {
            // A connector that already has this id is returned as it is, and isAutoAssigned is
            // then ignored; calling this twice with "J1" leaves a single entry.
            var connector = GetConnectorByConnectorId(connectorId);

            if (connector == null)
            {
                connector = new SchDataHarnessLayoutConnectionPointConnector(connectorId) { IsAutoAssigned = isAutoAssigned };
                Connectors.Add(connector);
            }

            return connector;
        }

        public void RemoveConnector(string connectorId)
        {
            var connector = GetConnectorByConnectorId(connectorId);

            if (connector != null)
            {
                Connectors.Remove(connector);
            }
        }

        public ISchDataHarnessLayoutConnectionPointConnector GetConnectorByConnectorId(string connectorId)
        {
            // string.Equals compares ordinally and case-sensitively, so "J1" and "j1" are separate
            // connectors; the first match in list order is returned.
            return Connectors.FirstOrDefault(
                    con => con.GetState_UniqueId().Equals(connectorId));
        }

        public int ConnectedBundlesCount()
        {
            UpdateConnectedBundles();
            return connectedBundles.Count;
        }

        public SchDataHarnessBundle ConnectedBundle(int index)
        {
            UpdateConnectedBundles();

            // An index out of range, including a negative one, gives null rather than an
            // exception.
            if (index >= 0 && index < connectedBundles.Count)
            {
                return connectedBundles[index];
            }

            return null;            
        }

        private void UpdateConnectedBundles()
        {
            if (connectedBundles != null)
            {
                return;
            }

            connectedBundles = new List<SchDataHarnessBundle>();
            
            var iter = new SchDataIterator(GetOwnerContainer());
            iter.SetDepth(TLookupDepth.eLookupSheet);
            // Only bus objects are visited, and among them only those that are harness bundles are
            // kept.
            iter.AddObjectIdFilter(new TObjectSet(new[] { TObjectId.eBus }));

            foreach (var candidate in iter)
            {
                // The result follows sheet iteration order, not the order of the ids: with ids
                // ["A","B"] and bundle B met first, index 0 is B. Ids with no matching bundle are
                // left out, so the count can be lower than the number of ids.
                if (candidate is SchDataHarnessBundle bundle && connectedBundlesUniqueIds.Contains(bundle.GetUniqueId()))
                {
                    connectedBundles.Add(bundle);
                }
            }
        }

        public ISchDataImageParameter GetMainPhysicalModel()
        {
            // The result is looked up once and kept, even when it is null, until
            // ResetMainPhysicalModelCache is called; SetDefault calls it.
            if (mainPhysicalModelChecked == false)
            {
                mainPhysicalModel = SchDataIterator
                    .GetObjects<ISchDataImageParameter>(this, TLookupDepth.eLookupSheet, TObjectId.eImageParameter)
                    .FirstOrDefault(model => model.GetIsMainModel());
                mainPhysicalModelChecked = true;
            }

            return mainPhysicalModel;
        }

        public void ResetMainPhysicalModelCache()
        {
            mainPhysicalModelChecked = false;
            mainPhysicalModel = null;
        }

        public ISchDataDesignator GetDesignator()
        {
            return designator;
        }

        public void SetDesignator(ISchDataDesignator newDesignator)
        {
            designator = newDesignator;
        }

        public override IEnumerable<ISchDataObject> GetFieldObjects()
        {
            foreach (var fieldObject in base.GetFieldObjects())
                yield return fieldObject;

            // The designator comes after the base field objects, so walks over field objects reach
            // it.
            yield return designator;
        }

    }
}
