using System.Windows;
using System.Windows.Controls;
using Melnotro.ConstraintsManager.Implementation.Rules;

namespace Melnotro.ConstraintsManager.UI.Views.TemplateSelectors
{
    /// <summary>
    /// Both flags together pick one of four template families: SmdTwo, SmdFour, ThTwo or ThFour.
    /// </summary>
    public class PolygonConnectStyleDataReliefConnectStyle : BaseDataTemplateSelector
    {
        /// <summary>
        /// Флаг отвечающий, что режим плэйна 2х контактный если не установлен, то 4х.
        /// </summary>
        public bool IsTwoEntryMode { get; set; }

        /// <summary>
        /// Sm флаг отвечающий, что режим плэйна smd если не установлен, то th.
        /// </summary>
        public bool IsSmdMode { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (item is PlaneRotation planeRotation)
            {
                if (IsSmdMode)
                {
                    // The key is "PlaneRotation", then the family, then "ConductorsRotation", then
                    // the rotation name.
                    return IsTwoEntryMode ? TryGetDataTemplate(GetResourceName(planeRotation.ToString(),"SmdTwo")) : TryGetDataTemplate(GetResourceName(planeRotation.ToString(), "SmdFour"));
                }
                return IsTwoEntryMode ? TryGetDataTemplate(GetResourceName(planeRotation.ToString(), "ThTwo")) : TryGetDataTemplate(GetResourceName(planeRotation.ToString(), "ThFour"));
            }

            // Only PlaneRotation values get a template.
            return null;
        }

        private string GetResourceName(string name,string type)
        {
            return "PlaneRotation" + type + "ConductorsRotation" + name;
        }
    }
}
