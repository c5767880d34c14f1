/*
 * Holds one static template list for the whole program. It starts empty, and InitTemplates stores
 * the caller's list reference, not a copy.
 */
using System.Collections.Generic;
using Melnotro.Edp.ComponentSearch.Interfaces.CategorySettings;

namespace Melnotro.Edp.ComponentSearch.View.ViewModels.ComponentTypesSettings
{
    public class TemplatesProvider
    {
        public static IList<TemplateInfo> AllTemplatesInfo { get; private set; } = new List<TemplateInfo>();

        public static void InitTemplates(IList<TemplateInfo> allTemplates)
        {
            AllTemplatesInfo = allTemplates;
        }
    }
}
