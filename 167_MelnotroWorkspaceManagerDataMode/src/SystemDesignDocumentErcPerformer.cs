
/*
 * Runs electrical rule checks over a system design diagram and reports violations through
 * CreateViolations against the performer's document. RunErc walks every module's entries and then
 * every conflict. For each entry whose component has pins, it flags parts whose pins are all
 * unconnected. For each entry pin, it checks that a connected pin lies in an external net and,
 * unless that check reports a violation, that the internal net's override name matches the pin's
 * ExternalNetName parameter. Violations are attached to the matching part or pin of the module,
 * found through the entry pin's ParentId parameter and pin number.
 */
using Melnotro.WorkspaceManager.Core;
using System;


namespace Melnotro.WorkspaceManager.DataModel
{
    internal class SystemDesignDocumentErcPerformer : ErcPerformer
    {
        public SystemDesignDocumentErcPerformer(SourceDocument aDocument) : base(aDocument) { }

        /// <summary>
        /// Module checks run before conflict checks, and the two passes share no state.
        /// </summary>
        public override void RunErc()
        {
            CheckModules();
            CheckConflicts();
        }

        private void CheckModules()
        {
            for (int i = 0, n = SdDocument().Modules.Count; i < n; i++)
            {
                CheckModule((DMSystemDesignModule)SdDocument().Modules[i]);
            }
        }

        private void CheckConflicts()
        {
            for (int i = 0, n = SdDocument().Conflicts.Count; i < n; i++)
            {
                CheckConflict((DMSystemDesignConflict)SdDocument().Conflicts[i]);
            }
        }

        /// <summary>
        /// Document is cast on every call, so a performer built with a source document that is not
        /// a system design diagram throws InvalidCastException at the first check.
        /// </summary>
        protected DocumentSystemDesign_Diagram SdDocument()
        {
            return (DocumentSystemDesign_Diagram)Document;
        }

        private void CheckModule(DMSystemDesignModule aModule)
        {
            for (int i = 0, n = aModule.Entries.Count; i < n; i++)
            {
                DMSystemDesignModuleEntry entry = (DMSystemDesignModuleEntry)aModule.Entries[i];
                FullComponent entryComp = entry.Component;
                // A false result means the entry was empty and has already been reported, so its
                // pins are not examined.
                if (CheckEmptyEntry(aModule, entry))
                {
                    CheckNoMatedPart(aModule, entry);
                    for (int j = 0, m = entryComp.PinArray.Count; j < m; j++)
                    {
                        Pin pin = (Pin)entryComp.PinArray[j];
                        if (CheckNoExternalNet(aModule, pin))
                        {
                            CheckInternalAndExternalNetNamesMatched(aModule, pin);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns true when the entry has a component with at least one pin; a missing component
        /// or zero pins yields an empty-entry violation and false.
        /// </summary>
        private bool CheckEmptyEntry(DMSystemDesignModule aModule, DMSystemDesignModuleEntry aEntry)
        {
            if (aEntry.Component == null || aEntry.Component.AllPinCount == 0)
            {
                CreateViolations.CreateViolation_SdEmptyEntry(Document, aEntry, aModule);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Groups the entry component's pins by their ParentId parameter, so each group stands for
        /// one module part, and reports a part whose pins are all unconnected if that part can be
        /// found. Example: P1 and P2 with ParentId "A" each alone in their nets and P3 with "B"
        /// connected means only part A is reported, and the result is false.
        /// </summary>
        private bool CheckNoMatedPart(DMSystemDesignModule aModule, DMSystemDesignModuleEntry aEntry)
        {
            // Empty entries are reported by CheckEmptyEntry, so here they simply pass.
            if (aEntry.Component == null || aEntry.Component.AllPinCount == 0)
            {
                return true;
            }
            bool result = true;
            ObjectGrouper<string, Pin> partPins = new ObjectGrouper<string, Pin>();
            try
            {
                for (int j = 0, m = aEntry.Component.PinArray.Count; j < m; j++)
                {
                    Pin pin = (Pin)aEntry.Component.PinArray[j];
                    string id = pin.GetStringParameterValue("ParentId");
                    partPins.Add(id, pin);
                }
                foreach (var item in partPins.Groups)
                {
                    bool haveMatedPins = false;
                    foreach (Pin pin in item.Value)
                    {
                        if (IsPinConnected(pin))
                        {
                            haveMatedPins = true;
                            break;
                        }
                    }
                    if (!haveMatedPins)
                    {
                        Part part = FindPartById(aModule, item.Key);
                        if (part != null)
                        {
                            CreateViolations.CreateViolation_SdNoMatedPart(Document, part, aEntry, aModule);
                        }
                        // The result turns false even when no module part carries that id.
                        result = false;
                    }
                }
            }
            finally
            {
                partPins = null;
            }
            return result;
        }

        /// <summary>
        /// Returns false and reports a no-external-net violation only for a connected pin that
        /// supports INetItem but is not in an external net; every other case passes.
        /// </summary>
        private bool CheckNoExternalNet(DMSystemDesignModule aModule, Pin aEntryPin)
        {
            //если не подключено ни к чему, то ошибка "нет подключения" об этом позаботится
            if (!IsPinConnected(aEntryPin))
            {
                return true;
            }
            RT_Workspace.INetItem netItem;
            if (!BasicUtils.ObjectSupports<RT_Workspace.INetItem>(aEntryPin, out netItem))
            {
                return true;
            }
            if (Melnotro.WorkspaceManager.Core.SystemDesignUtils.IsPinInExternalNet(netItem))
            {
                return true;
            }
            Pin pin = FindPinByEntryPin(aModule, aEntryPin);
            if (pin != null)
            {
                CreateViolations.CreateViolation_SdNoExternalNet(Document, pin, aModule);
            }
            return false;
        }

        private bool CheckInternalAndExternalNetNamesMatched(DMSystemDesignModule aModule, Pin aEntryPin)
        {
            //если не подключено ни к чему, то ошибка "нет подключения" об этом позаботится
            if (!IsPinConnected(aEntryPin))
            {
                return true;
            }
            // OwnerNetLogical is non-null here because IsPinConnected has just checked it.
            Net net = aEntryPin.OwnerNetLogical;
            string internalNetName = net.OverrideNetName;
            string extNetName = aEntryPin.GetStringParameterValue("ExternalNetName");
            if (DXP.StringUtils.SameText(internalNetName, extNetName))
            {
                return true;
            }
            Pin pin = FindPinByEntryPin(aModule, aEntryPin);
            if (pin != null)
            {
                // The net's ConnectionDesignator parameter is passed to the violation together
                // with both net names.
                string netLabel = net.GetStringParameterValue("ConnectionDesignator");
                CreateViolations.CreateViolation_SdDifferentNetNames(Document, pin, aModule, internalNetName, extNetName, netLabel);
            }
            return false;
        }

        private bool IsPinConnected(Pin aPin)
        {
            //проверка происходит по колличеству объектов в металле, т.к. в сингл пине все равно минимум один объект.
            return aPin.OwnerNetLogical != null && aPin.OwnerNetLogical.Pins().Count > 1;
        }

        /// <summary>
        /// Matches part UniqueIdName against the id with ordinal, case-sensitive string.Equals; the
        /// first match wins, and no match gives null.
        /// </summary>
        private Part FindPartById(DMSystemDesignModule aModule, string aPartId)
        {
            for (int i = 0, n = aModule.Parts.Count; i < n; i++)
            {
                Part part = (Part)aModule.Parts[i];
                if (string.Equals(part.UniqueIdName, aPartId))
                {
                    return part;
                }
            }
            return null;
        }

        /// <summary>
        /// Maps an entry pin to the module part's pin: the entry pin's ParentId names the part, and
        /// its PinNumber, compared exactly, selects the pin. A missing id, part or pin gives null,
        /// and the caller then skips the violation.
        /// </summary>
        private Pin FindPinByEntryPin(DMSystemDesignModule aModule, Pin aEntryPin)
        {
            string partId = aEntryPin.GetStringParameterValue("ParentId");
            if(string.IsNullOrEmpty(partId))
            {
                return null;
            }
            Part part = FindPartById(aModule, partId);
            if (part == null)
            {
                return null;
            }
            for (int i = 0, n = part.PinArray.Count; i < n; i++)
            {
                Pin pin = (Pin)part.PinArray[i];
                if (string.Equals(pin.PinNumber, aEntryPin.PinNumber))
                {
                    return pin;
                }
            }
            return null;
        }

        /// <summary>
        /// Only unresolved pin net-name conflicts that have a related object produce a violation;
        /// other conflict kinds are ignored.
        /// </summary>
        private void CheckConflict(DMSystemDesignConflict aConflict)
        {
            if (aConflict.IsResolved)
            {
                return;
            }
            DMSystemDesignPinNetNameConflict netNameConflict = aConflict as DMSystemDesignPinNetNameConflict;
            if (netNameConflict != null)
            {
                if (netNameConflict.RelatedObject == null)
                {
                    return;
                }
                // RelatedObject is cast to an entry pin, so any other type throws
                // InvalidCastException here.
                Pin entryPin = (Pin)netNameConflict.RelatedObject;
                DMSystemDesignModule module = FindModuleByPin(entryPin);
                CreateViolations.CreateViolation_SdUnresolvedPinNetNameConflict(Document, entryPin, module, netNameConflict.OldValue, netNameConflict.CurrentValue);
            }
        }

        /// <summary>
        /// Finds the module whose Parts list holds the pin's part, compared by reference. When none
        /// does, the result is null, and that null is passed on to the violation.
        /// </summary>
        private DMSystemDesignModule FindModuleByPin(Pin aPin)
        {
            Connective part = aPin.Part;
            for (int i = 0, n = SdDocument().Modules.Count; i < n; i++)
            {
                DMSystemDesignModule module = (DMSystemDesignModule)SdDocument().Modules[i];
                for (int j = 0, m = module.Parts.Count; j < m; j++)
                {
                    if (module.Parts[j] == part)
                    {
                        return module;
                    }
                }
            }
            return null;
        }
    };
}
