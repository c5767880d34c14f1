/*
 * Writes the resolver's sheet numbers into the schematics through IUpdateSchematicData and reports
 * which schematics changed.
 */
using System.Collections.Generic;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Interfaces;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Sch.Compilation.Compiler.PluginsUtils
{
    public class SheetNumberingUpdater
    {
        private readonly ISheetNumberingResolver resolver;
        private readonly IUpdateSchematicData updater;

        private SheetNumberingUpdater(ISheetNumberingResolver resolver, IUpdateSchematicData updater)
        {
            this.resolver = resolver;
            this.updater = updater;
        }

        public static bool UpdateSheetNumbers(ISheetNumberingResolver resolver, IUpdateSchematicData updater, out List<Layer2Id> updatedSchematicsIds)
        {
            return new SheetNumberingUpdater(resolver, updater).UpdateSheetNumbers(out updatedSchematicsIds);
        }

        private bool UpdateSheetNumbers(out List<Layer2Id> updatedSchematicsIds)
        {
            updatedSchematicsIds = null;
            // Computed once and passed as text with every sheet number.
            string totalSheetsNumber = this.resolver.GetTotalSheetsNumber().ToString();

            var sheetNumbering = this.resolver.GetSheetNumbering();
            foreach (var sheetNumberPair in sheetNumbering)
            {
                if (this.updater.UpdateSheetNumbering(sheetNumberPair.Key, sheetNumberPair.Value.ToString(), totalSheetsNumber))
                {
                    // Created only on the first reported change, so the list stays null and the
                    // method returns false when nothing was updated.
                    if (updatedSchematicsIds == null)
                    {
                        updatedSchematicsIds = new List<Layer2Id>();
                    }

                    updatedSchematicsIds.Add(sheetNumberPair.Key);
                }
            }

            return updatedSchematicsIds != null;
        }
    }
}
