/*
 * Runs a per-net check over one connection link and reports whether it produced any violations.
 * Check resets a per-instance counter. CheckNetItems then resolves the link's schematic through
 * Schematics, walks the active net labels and then the active connected pins, and hands each
 * naming object to the abstract CheckNetItem. Subclasses report findings through AddViolation,
 * which forwards each one to the reporter given at construction and bumps the counter, so Check
 * returns true only when nothing was reported during that call. Schematics has to be set before
 * Check runs.
 */
using System;
using Melnotro.Sch.Base.ObjectPooling;
using Melnotro.Sch.Compilation.Exceptions;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Extensions;
using Melnotro.Sch.Core.Interfaces;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using Melnotro.Sch.SignalCreator.Utils;
using Melnotro.Sch.Validation.CheckEngine;
using Melnotro.Sch.Validation.Violations;

namespace Melnotro.Sch.Validation.Checks
{
    public abstract class MultipleNetViolationCheckBase
    {
        private int ViolationCount { get; set; }
        public ISchematicsCollection Schematics { get; set; }

        private readonly Action<SchViolation, NoErcsCollectiveInfo> violationReporter;

        protected MultipleNetViolationCheckBase(Action<SchViolation, NoErcsCollectiveInfo> violationReporter)
        {
            this.violationReporter = violationReporter;
        }

        protected void AddViolation(SchViolation violation, NoErcsCollectiveInfo noErcInfo)
        {
            this.violationReporter(violation, noErcInfo);
            ++this.ViolationCount;
        }


        public bool Check(ConnectionLink connectionLink, SuppressionProvider suppression)
        {
            this.ViolationCount = 0;

            this.CheckNetItems(connectionLink, suppression);
            return this.ViolationCount == 0;
        }

        public abstract void CheckNetItem<T>(T connectionItem, SuppressionProvider suppressionProvider)
            where T : CoreObject, IConnectionItem;

        private void CheckNetItems(ConnectionLink connectionLink, SuppressionProvider suppression)
        {
            SchematicData schematicData = this.Schematics.Get(connectionLink.GetSchematicId());


            // Both queries receive this scope by ref. It is disposed in finally, after both loops,
            // so whatever they place in it stays usable while it is iterated and is still released
            // when a check throws.
            var pooledList = new PooledObjectsReturnScope();
            try
            {
                foreach (NetLabel netLabel in connectionLink.GetNetLabelsActive(schematicData, true,
                            ref pooledList))
                {
                    CheckNetItem(netLabel, suppression);
                }

                foreach (PinBase pin in connectionLink.GetConnectedPinsActive(schematicData, ref pooledList))
                {
                    CheckPin(pin, suppression);
                }
            }
            finally
            {
                pooledList.Dispose();
            }
        }

        /// <summary>
        ///     Checks the pin's owner if it is a naming object, otherwise the pin itself if it is one.
        /// </summary>
        private void CheckPin(PinBase pin, SuppressionProvider suppression)
        {
            PartBase owner = pin.OwnerObject;

            // The owner takes precedence: when the owner is a naming object, the pin itself is not
            // checked. A pin where neither the owner nor the pin is a naming object is skipped.
            if (owner is not null && owner.IsNamingObject())
            {
                CheckNetItem(owner, suppression);
                return;
            }

            if (pin.IsNamingObject())
            {
                CheckNetItem(pin, suppression);
            }
        }
    }
}
