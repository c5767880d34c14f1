/*
 * Applies update differences of "Sheet" objects to the destination board's one sheet, which it
 * fetches with DestinationBoard.GetState_PCBSheet(). HandleUpdateObject turns the property
 * differences into property values and passes them to SetSheetProperties. That method dispatches
 * each value by name to a coordinate or boolean setter on the sheet. The result of each update
 * goes through LogWithCallback, and a success sets the shared HasModifications flag.
 */
using Melnotro.ChangesApplier.Pcb.Appliers;
using TeldeZa.Contracts;
using TeldeZa.Helpers;
using RT_ClientServerInterface;
using RT_Comparison.Interfaces;
using RT_LoggerInterfaces;
using RT_PCB;
using System.Collections.Generic;
using System.Linq;
using static Melnotro.ChangesApplier.Pcb.CommonHelper;

namespace Melnotro.ChangesApplier.Pcb.Appliers
{
    /// <summary>
    /// Applier for Sheet changes
    /// </summary>
    internal class SheetChangesApplier : BaseChangesApplier
    {
        /// <summary>
        /// Создает экземпляр Sheet changes applier
        /// </summary>
        /// <param name="client">Melnotro client</param>
        /// <param name="logger">Logger (opt)</param>
        public SheetChangesApplier(IClient client, ILogger? logger = null) : base(client, logger)
        {
        }
        /// <summary>
        /// Routes only objects whose kind is exactly "Sheet" to this applier; the comparison is
        /// case-sensitive.
        /// </summary>
        public override bool IsSupportedObjectKind(string objectKind)
        {
            return objectKind == "Sheet";
        }

        protected override void HandleUpdateObject(ICMP_ObjectDifference changes, object? parentObject = null)
        {
            var diffEnum = changes.EnumeratePropertyDifferences();
            var diffProperties = diffEnum.ConvertToPropertyValues();
            var diffPropertiesList = diffProperties.ToList();
            // An empty difference list skips SetSheetProperties and falls through to the success
            // path, so an update with no property differences is still logged as updated and sets
            // HasModifications. The target is always the board's single sheet; no handle lookup is
            // done.
            if (diffPropertiesList.Any() && !SetSheetProperties(changes, DestinationBoard.GetState_PCBSheet(), diffPropertiesList))
            {
                LogWithCallback(changes, false, ErrorCodes.UnknownError,$"Cannot update \"{changes.GetDisplayText()}\"");
                return;
            }
            HasModifications = true;
            LogWithCallback(changes,  true, ErrorCodes.Success, $"\"{changes.GetDisplayText()}\" updated");
        }
        /// <summary>
        /// Устанавливает свойства листа
        /// </summary>
        /// <param name="changes"></param>
        /// <param name="sheet"></param>
        /// <param name="propertyValues"></param>
        /// <returns></returns>
        private bool SetSheetProperties(ICMP_ObjectDifference changes, IPCB_Sheet sheet, IEnumerable<ICMP_PropertyValue> propertyValues)
        {
            // An empty sequence means nothing was applied, so it is reported as failure to any
            // direct caller.
            if (!propertyValues.Any())
            {
                return false;
            }

            // Counts properties that were actually written; a property whose value SetCoordValue
            // or SetBoolValue cannot convert is skipped without being counted.
            int propsChanged = 0;
            foreach (var propValue in propertyValues)
            {
                var propName = propValue.GetName();
                if (propName == "SheetX")
                {
                    if (!SetCoordValue(changes, propValue, (value) => { sheet.SetState_SheetX(value); }))
                    {
                        continue;
                    }
                    propsChanged++;
                }
                else if (propName == "SheetY")
                {
                    if (!SetCoordValue(changes, propValue, (value) => { sheet.SetState_SheetY(value); }))
                    {
                        continue;
                    }
                    propsChanged++;
                }
                else if (propName == "Width")
                {
                    if (!SetCoordValue(changes, propValue, (value) => { sheet.SetState_SheetWidth(value); }))
                    {
                        continue;
                    }
                    propsChanged++;
                }
                else if (propName == "Height")
                {
                    if (!SetCoordValue(changes, propValue, (value) => { sheet.SetState_SheetHeight(value); }))
                    {
                        continue;
                    }
                    propsChanged++;
                }
                else if (propName == "SizeFromSheetLayer")
                {
                    if (!SetBoolValue(changes, propValue, (value) => { sheet.SetState_LockSheet(value); }))
                    {
                        continue;
                    }
                    propsChanged++;
                }
                else if (propName == "ShowSheet")
                {
                    if (!SetBoolValue(changes, propValue, (value) => { sheet.SetState_ShowSheet(value); }))
                    {
                        continue;
                    }
                    propsChanged++;
                }
                else
                {
                    // An unrecognised property is logged as not implemented, but the loop goes on
                    // with the remaining properties.
                    LogWithCallback(changes, false, ErrorCodes.NotImplemented, $"Applier for property \"{propValue.GetName()}\" of \"{changes.GetDisplayText()}\" not implemented");
                }
            }

            // The whole call succeeds if at least one property was written. Example: a
            // successfully parsed SheetX plus an unknown property Foo gives propsChanged = 1, so
            // the caller sees one NotImplemented entry followed by one success entry.
            return propsChanged > 0;
        }
    }
}
