/*
 * Copies via rules together with their template lists, and sets the via type, the diameter and
 * hole-size limits, or a template's enabled flag. Each setter writes through the concrete
 * RoutingViasData or RoutingViasTemplateData type and then passes the owning rule to
 * SetSourceBoard. A template toggle reaches its rule through the template's Rule property. Cloning
 * copies fields one by one and does not call SetSourceBoard.
 */
using Melnotro.Data.Dimensional;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Rules.Routing;
using ConstraintsManager.Module.DataModels.Rules.Routing;

namespace ConstraintsManager.Module.Repositories.Parts
{
    public partial class RulesRepository
    {
        /// <summary>
        /// The limits and ViaType are copied by assignment, while templates are rebuilt so that the
        /// clone holds its own template objects.
        /// </summary>
        private IRuleData CloneRoutingViaStyleRule(IRuleData ruleData)
        {
            RoutingViasData rule = (RoutingViasData)ruleData;
            RoutingViasData clone = (RoutingViasData)CreateRule(RuleType.RoutingVias);
            clone.Comment = ruleData.Comment;
            clone.ViaDiameterMax = rule.ViaDiameterMax;
            clone.ViaDiameterMin = rule.ViaDiameterMin;
            clone.ViaDiameterPreferred = rule.ViaDiameterPreferred;
            clone.ViaHoleSizeMax = rule.ViaHoleSizeMax;
            clone.ViaHoleSizeMin = rule.ViaHoleSizeMin;
            clone.ViaHoleSizePreferred = rule.ViaHoleSizePreferred;
            clone.ViaType = rule.ViaType;
            // Clearing drops any templates the fresh rule starts with, so the clone's list matches
            // the source's one for one. Without it, created and copied templates would sit side by
            // side.
            clone.Templates.Clear();
            foreach (var item in rule.Templates)
            {
                // Each copy is constructed with the clone as its rule. The eight properties listed
                // are the only ones carried over from the source template.
                var cloneStyle = new RoutingViasTemplateData(clone)
                {
                    Description = item.Description,
                    Name = item.Name,
                    IsEnabled = item.IsEnabled,
                    Library = item.Library,
                    TemplateId = item.TemplateId,
                    HoleSize = item.HoleSize,
                    MinDiameter = item.MinDiameter,
                    MaxDiameter = item.MaxDiameter
                };
                clone.Templates.Add(cloneStyle);
            }
            clone.SrcBoardName = ruleData.SrcBoardName;
            return clone;
        }

        /// <summary>
        /// The seven setters below store values as given. Minimum, preferred and maximum diameter
        /// and hole size are not compared with one another here.
        /// </summary>
        public void RoutingViasSetViaType(IRoutingViasData ruleData, RoutingViaType value)
        {
            (ruleData as RoutingViasData).ViaType = value;
            SetSourceBoard(ruleData);
        }

        public void RoutingViasSetViaDiameterMin(IRoutingViasData ruleData, LengthValue value)
        {
            (ruleData as RoutingViasData).ViaDiameterMin = value;
            SetSourceBoard(ruleData);
        }

        public void RoutingViasSetViaDiameterMax(IRoutingViasData ruleData, LengthValue value)
        {
            (ruleData as RoutingViasData).ViaDiameterMax = value;
            SetSourceBoard(ruleData);
        }

        public void RoutingViasSetViaDiameterPreferred(IRoutingViasData ruleData, LengthValue value)
        {
            (ruleData as RoutingViasData).ViaDiameterPreferred = value;
            SetSourceBoard(ruleData);
        }

        public void RoutingViasSetViaHoleSizeMin(IRoutingViasData ruleData, LengthValue value)
        {
            (ruleData as RoutingViasData).ViaHoleSizeMin = value;
            SetSourceBoard(ruleData);
        }

        public void RoutingViasSetViaHoleSizeMax(IRoutingViasData ruleData, LengthValue value)
        {
            (ruleData as RoutingViasData).ViaHoleSizeMax = value;
            SetSourceBoard(ruleData);
        }

        public void RoutingViasSetViaHoleSizePreferred(IRoutingViasData ruleData, LengthValue value)
        {
            (ruleData as RoutingViasData).ViaHoleSizePreferred = value;
            SetSourceBoard(ruleData);
        }

        public void RoutingViasSetsTemplateItemEnabled(IRoutingViasTemplateData template, bool value)
        {
            RoutingViasTemplateData item = template as RoutingViasTemplateData;
            item.IsEnabled = value;
            SetSourceBoard(item.Rule);
        }
    }
}
