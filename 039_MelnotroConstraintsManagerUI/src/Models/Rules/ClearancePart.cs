/*
 * Presents one row of a clearance matrix, holding the minimum clearance from one object type
 * (ClearanceType) to each column type, backed by a map of ClearanceByTypeData records. Getters
 * read a record's Minimum only for columns that form the lower triangle of the matrix, so each
 * pair of types shows once. Setters first raise PartPropertyChanging, which subscribers may cancel
 * or extend with extra actions. They then write Minimum inside one editing transaction, on the
 * record and on the matching record of every templated rule. Property-change notifications are not
 * raised by the setters: they come back through document change messages, whose operation tags
 * carry the property name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;

using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Helpers;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.Implementation.Rules.Manufacturing;
using Melnotro.ConstraintsManager.UI.Models.Events;
using Melnotro.Controls.Wpf;
using Melnotro.Data.Dimensional;
using Melnotro.Infrastructure.Commands.Implementation;
using Melnotro.Infrastructure.Commands.Messages;
using Melnotro.Infrastructure.Commands.Messages.Changes;

using EventArgs = Melnotro.ConstraintsManager.Infrastructure.EventArgs.PropertyChangingEventArgsEx;

namespace Melnotro.ConstraintsManager.UI.Models.Rules
{
    public class ClearancePart : NotifyPropertyChangedBase, IDisposable
    {
        /// <summary>
        /// Column type to record map for this row; the same instance is used for subscribing in the
        /// constructor and unsubscribing in Dispose.
        /// </summary>
        private readonly Dictionary<ObjectClearanceType, ClearanceByTypeData> valueSets;
        private readonly IComplexRule complexRule;
        private readonly IEditingService editingService;
        private readonly RuleType ruleType;
        /// <summary>
        /// Resolves, for a templated rule, the record for the given row and column types, so that
        /// SetValue can apply one edit to every templated copy.
        /// </summary>
        private readonly Func<BaseRuleData, ObjectClearanceType, ObjectClearanceType, ClearanceByTypeData> getClearanceByTypeData;

        /// <summary>
        /// Column order here fixes the matrix triangle: GetAvailableColumns lists a row's own name
        /// plus every column before it. Entries are upper-cased so they compare with upper-cased
        /// enum names.
        /// </summary>
        private readonly string[] availableColumns =
        {
            nameof(Arc).ToUpper(),
            nameof(Track).ToUpper(),

            nameof(SmdPad).ToUpper(),
            nameof(THPad).ToUpper(),
            nameof(Via).ToUpper(),

            nameof(Fill).ToUpper(),
            nameof(Poly).ToUpper(),
            nameof(Region).ToUpper(),
            nameof(Copper).ToUpper(),

            nameof(Text).ToUpper(),
        };

        public ClearancePart(ObjectClearanceType fromKey, Dictionary<ObjectClearanceType, ClearanceByTypeData> valueSets,
            IComplexRule complexRule, IEditingService editingService,
            Func<BaseRuleData, ObjectClearanceType, ObjectClearanceType, ClearanceByTypeData> getClearanceByTypeData, RuleType ruleType)
        {
            this.ClearanceType = fromKey;
            this.Name = EnumHelper.GetDisplayValue(fromKey);
            this.valueSets = valueSets;
            this.complexRule = complexRule;
            this.editingService = editingService;
            this.getClearanceByTypeData = getClearanceByTypeData;
            this.ruleType = ruleType;
            // Listeners registered here stay until Dispose removes them; without Dispose the
            // document context keeps delivering messages to this part.
            SubscribeOnClearanceByTypeDataChangeEvents(valueSets.Values);
        }

        public void Dispose()
        {
            UnsubscribeFromClearanceByTypeDataChangeEvents(valueSets.Values);
        }

        /// <summary>
        /// Lets a subscriber veto a column edit or queue actions that run first inside the same
        /// transaction.
        /// </summary>
        public event EventHandler<EventArgs> PartPropertyChanging;

        /// <summary>
        /// Returns true when the edit may go ahead. Queued actions are handed back through
        /// changingActions for the caller to run inside its transaction.
        /// </summary>
        private bool RaisePropertyChanging(LengthValue newValue, string propertyName, out IEnumerable<Action> changingActions)
        {
            var args = new EventArgs(new ClearancePartChange(propertyName, newValue, ClearanceType));
            PartPropertyChanging?.Invoke(this, args);
            changingActions = args.Actions;
            return !args.Cancel;
        }

        public string Name { get; set; }

        public ObjectClearanceType ClearanceType { get; }

        private void SubscribeOnClearanceByTypeDataChangeEvents(IEnumerable<ClearanceByTypeData> clearanceByTypeDatas)
        {
            foreach (ClearanceByTypeData item in clearanceByTypeDatas)
            {
                this.editingService.DocumentContext.AddListener<IObjectPropertiesChangeMessage>(this, item, ClearanceByTypeDataChangeHandler);
            }
        }

        private void UnsubscribeFromClearanceByTypeDataChangeEvents(IEnumerable<ClearanceByTypeData> clearanceByTypeDatas)
        {
            foreach (ClearanceByTypeData item in clearanceByTypeDatas)
            {
                this.editingService.DocumentContext.RemoveListener<IObjectPropertiesChangeMessage>(this, item, ClearanceByTypeDataChangeHandler);
            }
        }

        /// <summary>
        /// Runs for any property change on a subscribed record, including changes from undo or
        /// redo, and raises PropertyChanged for each distinct PropertyName tag.
        /// </summary>
        private void ClearanceByTypeDataChangeHandler(IObjectPropertiesChangeMessage message)
        {
            // Lets the owning rule refresh before the UI re-reads values.
            complexRule.UpdateParent();
            if (message.Changes.PropertiesChanges != null)
            {
                // Changes without a tag or PropertyName are skipped, and a name tagged twice in
                // one message is raised once.
                foreach (var name in message.Changes.PropertiesChanges.Values.SelectMany(x => x.Infos).Select(x => x.Tag?.GetParameter("PropertyName", string.Empty)).Where(propertyName => !string.IsNullOrEmpty(propertyName)).Distinct().ToArray())
                {
                    RaisePropertyChanged(name);
                }
            }
        }

        /// <summary>
        /// The setters read value.Value, so they require a non-null value.
        /// </summary>
        public LengthValue? Arc
        {
            get => GetValue(ObjectClearanceType.Arc);
            set => SetValue(ObjectClearanceType.Arc, value.Value, propertyName: nameof(Arc), raiseChanging: true);
        }

        /// <summary>
        /// Raises the changing event itself and then calls SetValue without raiseChanging, so
        /// subscribers are asked once even though Track and Arc may both be written.
        /// </summary>
        public LengthValue? Track
        {
            get => GetValue(ObjectClearanceType.Track);
            set
            {
                if (!RaisePropertyChanging(value.Value, propertyName: nameof(Track), out IEnumerable<Action> changingActions))
                {
                    return;
                }

                this.editingService.DoInTransaction(
                    () =>
                    {
                        foreach (Action action in changingActions)
                        {
                            action.Invoke();
                        }

                        SetValue(ObjectClearanceType.Track, value.Value, propertyName: nameof(Track));
                        // In the simple (non-advanced) clearance mode, Arc always mirrors Track.
                        if (ruleType == RuleType.Clearance)
                        {
                            // On the Track row, the grouped Arc-to-Arc value also follows Track.
                            if (!complexRule.IsAdvancedMode && ClearanceType == ObjectClearanceType.Track)
                            {
                                complexRule.SetGroupedValues(value.Value, ObjectClearanceType.Arc, ObjectClearanceType.Arc);
                            }

                            if (!complexRule.IsAdvancedMode)
                            {
                                // Tagged as Arc, so the change handler also refreshes the Arc
                                // column.
                                SetValue(ObjectClearanceType.Arc, value.Value, propertyName: nameof(Arc));
                            }
                        }
                    }
                );
            }
        }

        public LengthValue? SmdPad
        {
            get => GetValue(ObjectClearanceType.SMDPad);
            set => SetValue(ObjectClearanceType.SMDPad, value.Value, propertyName: nameof(SmdPad), raiseChanging: true);
        }

        public LengthValue? THPad
        {
            get => GetValue(ObjectClearanceType.THPad);
            set => SetValue(ObjectClearanceType.THPad, value.Value, propertyName: nameof(THPad), raiseChanging: true);
        }

        public LengthValue? Via
        {
            get => GetValue(ObjectClearanceType.Via);
            set => SetValue(ObjectClearanceType.Via, value.Value, propertyName: nameof(Via), raiseChanging: true);
        }

        public LengthValue? Fill
        {
            get => GetValue(ObjectClearanceType.Fill);
            set => SetValue(ObjectClearanceType.Fill, value.Value, propertyName: nameof(Fill), raiseChanging: true);
        }

        public LengthValue? Poly
        {
            get => GetValue(ObjectClearanceType.Poly);
            set => SetValue(ObjectClearanceType.Poly, value.Value, propertyName: nameof(Poly), raiseChanging: true);
        }

        public LengthValue? Region
        {
            get => GetValue(ObjectClearanceType.Region);
            set => SetValue(ObjectClearanceType.Region, value.Value, propertyName: nameof(Region), raiseChanging: true);
        }

        public LengthValue? Text
        {
            get => GetValue(ObjectClearanceType.Text);
            set => SetValue(ObjectClearanceType.Text, value.Value, propertyName: nameof(Text), raiseChanging: true);
        }

        /// <summary>
        /// Reads as the largest of the Fill, Poly and Region values. Max over nullables skips nulls
        /// and returns null only when all three are null.
        /// </summary>
        public LengthValue? Copper
        {
            get
            {
                var values = new LengthValue?[] { GetValue(ObjectClearanceType.Fill), GetValue(ObjectClearanceType.Poly), GetValue(ObjectClearanceType.Region) };
                return values.Max();
            }
            // Writes only Fill but tags the change as Copper, so the change handler refreshes the
            // Copper column.
            set => SetValue(ObjectClearanceType.Fill, value.Value, propertyName: nameof(Copper), raiseChanging: true);
        }

        /// <summary>
        /// Returns null when the column lies outside this row's triangle, when the map has no
        /// record for it, or when the row type matches no case.
        /// </summary>
        private LengthValue? GetValue(ObjectClearanceType key)
        {
            switch (ClearanceType)
            {
                case ObjectClearanceType.Arc:
                case ObjectClearanceType.Track:
                case ObjectClearanceType.Via:
                case ObjectClearanceType.Fill:
                case ObjectClearanceType.Region:
                case ObjectClearanceType.Text:
                    // For example, a Via row lists VIA, ARC, TRACK, SMDPAD and THPAD, so
                    // GetValue(Track) returns a value while GetValue(Fill) returns null.
                    if ((GetAvailableColumns(this.ClearanceType.ToString()).Contains(key.ToString().ToUpper()) && this.valueSets.ContainsKey(key)))
                    {
                        return this.valueSets[key].Minimum;
                    }
                    break;
                case ObjectClearanceType.Poly:
                    // A Poly row named Copper uses the COPPER entry, so it also shows POLY and
                    // REGION.
                    if ((GetAvailableColumns(this.Name == "Copper" ? "Copper" : this.ClearanceType.ToString()).Contains(key.ToString().ToUpper()) && this.valueSets.ContainsKey(key)))
                    {
                        return this.valueSets[key].Minimum;
                    }
                    break;
                case ObjectClearanceType.SMDPad:
                    // The nameof string upper-cases to SMDPAD, the same text as the enum name.
                    if ((GetAvailableColumns(nameof(SmdPad)).Contains(key.ToString().ToUpper()) && this.valueSets.ContainsKey(key)))
                    {
                        return this.valueSets[key].Minimum;
                    }
                    break;
                case ObjectClearanceType.THPad:
                    if ((GetAvailableColumns(nameof(THPad)).Contains(key.ToString().ToUpper()) && this.valueSets.ContainsKey(key)))
                    {
                        return this.valueSets[key].Minimum;
                    }
                    break;
                case ObjectClearanceType.All:
                    // No column matches this name, so the loop never breaks and the All row shows
                    // every column.
                    if ((GetAvailableColumns(string.Empty).Contains(key.ToString().ToUpper()) && this.valueSets.ContainsKey(key)))
                    {
                        return this.valueSets[key].Minimum;
                    }
                    break;
                case ObjectClearanceType.MinimumHoleToHoleClearance:
                case ObjectClearanceType.MinimumSolderMaskSliver:
                case ObjectClearanceType.MinimumSilkToSolderMask:
                case ObjectClearanceType.MinimumSilkToSilkClearance:
                case ObjectClearanceType.MinimumTestPointAccess:
                    // Rows of these types have no triangle rule; any column with a record is
                    // shown.
                    if (this.valueSets.ContainsKey(key))
                    {
                        return this.valueSets[key].Minimum;
                    }
                    break;
            }

            return null;
        }

        /// <summary>
        /// Returns false when the map has no record for key or when a subscriber cancels. It
        /// returns true once the transaction has run.
        /// </summary>
        public bool SetValue(ObjectClearanceType key, LengthValue value, [CallerMemberName] string propertyName = null, bool raiseChanging = false)
        {
            if (!this.valueSets.ContainsKey(key))
            {
                return false;
            }

            // With raiseChanging false there are no queued actions to run.
            var changingActions = Enumerable.Empty<Action>();
            if (raiseChanging && !RaisePropertyChanging(value, propertyName, out changingActions))
            {
                return false;
            }

            this.editingService.DoInTransaction(
                () =>
                {
                    // Queued actions run first, inside the same transaction as the value, so both
                    // are committed or undone together.
                    foreach (Action action in changingActions)
                    {
                        action.Invoke();
                    }

                    // For these row and column pairs, the owning rule also updates its grouped
                    // values with the new value.
                    if (ClearanceType == ObjectClearanceType.Text && key == ObjectClearanceType.Fill
                        || ClearanceType == ObjectClearanceType.All && key == ObjectClearanceType.Fill
                        || ClearanceType == ObjectClearanceType.Poly || ClearanceType == ObjectClearanceType.Track)
                    {
                        complexRule.SetGroupedValues(value, ClearanceType, key);
                    }

                    // The tag carries the property name to ClearanceByTypeDataChangeHandler, which
                    // turns it into PropertyChanged. With no name, the change triggers no property
                    // refresh.
                    OperationTag tag = null;
                    if (!string.IsNullOrEmpty(propertyName))
                    {
                        tag = new OperationTag();
                        tag.AddParameter("PropertyName", propertyName);
                    }

                    ClearanceByTypeData child = this.valueSets[key];
                    this.editingService.SetProperty(child, value, obj => obj.Minimum, tag);
                    // Every templated rule of the record's rule receives the same value and tag,
                    // so the copies stay equal to this record.
                    foreach (BaseRuleData templatedRule in child.Rule.TemplatedRules)
                    {
                        child = getClearanceByTypeData(templatedRule,ClearanceType,key);
                        this.editingService.SetProperty(child, value, obj => obj.Minimum, tag);
                    }
                }
            );

            return true;
        }

        /// <summary>
        /// Builds the list of columns shown for a row: the row's own name, upper-cased, followed by
        /// each availableColumns entry that comes before it. If the name is not in the list, all
        /// entries follow.
        /// </summary>
        private string[] GetAvailableColumns(string columnName)
        {
            List<string> result = new List<string>();
            result.Add(columnName.ToUpper());
            foreach (string item in availableColumns)
            {
                // Stops at the row's own column, which keeps the matrix lower-triangular; Arc, the
                // first entry, lists only itself.
                if (item.ToUpper() == columnName.ToUpper())
                {
                    break;
                }
                result.Add(item.ToUpper());
            }
            return result.ToArray();
        }
    }
}
