/*
 * Presents one parameter of a component under one variant for editing. Reads come from the
 * variant's own parameter and fall back to originalParameter; writes go through the repository.
 * Writing to a fitted component first asks the repository for an alternate fitted part and looks
 * the parameter up on it by name. After storing the value it sends a
 * ComponentVariationChangedMessage so listeners learn the variation changed. The allowed entity
 * values are fetched lazily from the repository and then cached.
 */
namespace Melnotro.VariantManager.DataModel.Objects
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Melnotro.VariantManager.Contracts.DataModel.Enums;
    using Melnotro.VariantManager.Contracts.DataModel.Objects;
    using Melnotro.VariantManager.Contracts.Integration;
    using Melnotro.VariantManager.Contracts.Repositories;
    using Melnotro.VariantManager.UI.Messages;

    using Infrastructure.Messaging.Interfaces;

    public class ComponentParameter : IComponentParameter
    {
        private readonly IVariantManagerRepository repository;
        private readonly IVariant sourceVariant;
        private readonly IVariantComponent component;
        private readonly IVariantValue variantValue;
        private readonly IParameter originalParameter;
        private readonly IMessenger messenger;

        /// <summary>
        /// Null until the first entity query; LoadParameterEntities fills it once and it is kept
        /// for the object's life.
        /// </summary>
        private List<string> parameterEntities;
        /// <summary>
        /// Not readonly because SetState_Value can replace it, with the parameter found on a new
        /// alternate part or through the ref argument of SetParameterValue. It is null when the
        /// variant has no own value for this parameter.
        /// </summary>
        private IParameter parameter;

        public ComponentParameter(IVariantManagerRepository repository, IVariantComponent component, IVariant sourceVariant, IVariantValue variantValue, IParameter parameter, IParameter originalParameter, IMessenger messenger)
        {
            this.component = component;
            this.sourceVariant = sourceVariant;
            this.repository = repository;
            this.variantValue = variantValue;
            this.parameter = parameter;
            this.messenger = messenger;
            this.originalParameter = originalParameter;
        }

        public string GetState_Name()
        {
            return this.originalParameter?.Name ?? this.parameter.Name;
        }
        
        public string GetState_OriginalValue()
        {
            return originalParameter?.Value;
        }
        
        /// <summary>
        /// Not fitted yields an empty string. A fitted, or originally fitted, value without its own
        /// parameter shows the original value. Otherwise the result is the variant parameter's
        /// value, which is null if there is none.
        /// </summary>
        public string GetState_Value()
        {
            if (this.variantValue.VariationKind == VariationKind.NotFitted)
            {
                return string.Empty;
            }

            if (this.variantValue.VariationKind == VariationKind.Fitted ||
                this.variantValue.OriginalVariationKind == VariationKind.Fitted)
            {
                if (this.parameter == null)
                {
                    return this.GetState_OriginalValue();
                }
            }

            return parameter?.Value;
        }

        /// <summary>
        /// Does nothing without a variant value or an original parameter. When the current value is
        /// the shared Fitted instance, an alternate fitted part is created first and becomes the
        /// target, and the message is sent only after the value is stored.
        /// </summary>
        public void SetState_Value(object value)
        {
            if (this.variantValue == null || this.originalParameter == null)
            {
                return;
            }

            var variationAssigned = false;
                
            var targetVariant = this.variantValue;
            if (this.variantValue.Equals(VariantValue.Fitted))
            {
                targetVariant = this.repository.CreateAlternateFittedPart(this.component, this.sourceVariant);
                this.parameter = this.repository.GetParameterByName(targetVariant, this.originalParameter.Name);
                variationAssigned = true;
            }
            
            if (this.parameter == null)
            {
                return; 
            }
            
            // Passed by ref so the repository can replace the held parameter, and later reads see
            // the new one.
            this.repository.SetParameterValue(this.originalParameter, targetVariant, ref this.parameter, value);

            if (variationAssigned)
            {
                this.messenger.Send(new ComponentVariationChangedMessage(this, this.component, this.sourceVariant, targetVariant));
            }
        }

        public bool GetState_IsFittedVariant()
        {
            return Equals(this.variantValue, VariantValue.Fitted);
        }

        /// <summary>
        /// Falls back from the variant parameter to the original one, and to String when both are
        /// null.
        /// </summary>
        public VariantParameterType GetState_ParameterType()
        {
            return this.parameter?.Type ?? this.originalParameter?.Type ?? VariantParameterType.String;
        }

        /// <summary>
        /// A not-fitted value is never editable, nor is an alternate part without its own
        /// parameter; every other case is.
        /// </summary>
        public bool GetState_IsEditable()
        {
            if (this.GetState_IsNotFittedVariant())
            {
                return false;
            }

            if (this.variantValue.VariationKind == VariationKind.AlternatePart && this.parameter == null)
            {
                return false;
            }

            return true;
        }

        public bool GetState_IsNotFittedVariant()
        {
            return this.variantValue.VariationKind == VariationKind.NotFitted;
        }

        public IParameter GetOriginalParameter()
        {
            return this.originalParameter;
        }

        public int GetState_ParameterEntitiesCount()
        {
            if (this.parameterEntities == null)
            {
                this.LoadParameterEntities();
            }

            return this.parameterEntities.Count;
        }

        /// <summary>
        /// An index out of range returns null instead of throwing: with three entities, indexes 0
        /// to 2 are valid and 3 or -1 give null.
        /// </summary>
        public string GetState_ParameterEntity(int index)
        {
            if (this.parameterEntities == null)
            {
                this.LoadParameterEntities();
            }

            var entityCount = this.GetState_ParameterEntitiesCount();
            if (index > entityCount - 1 || 
                 index < 0)
            {
                return null;
            }

            return this.parameterEntities[index];
        }

        public IVariant GetState_SourceVariant()
        {
            return this.sourceVariant;
        }

        private void LoadParameterEntities()
        {
            // Entities are looked up for the variant parameter when present, else for the original
            // one.
            var entities = this.repository.GetParameterEntities(this.component.Component, this.parameter ?? this.originalParameter);

            this.parameterEntities = entities.ToList();
        }
    }
}
