/*
 * Holds one layer rule of a net group: a target scope, a layer type and id, and an attribute
 * string, copied one to one to and from the matching Dto. Clone and the Dto methods copy all four
 * values field by field. Because they are strings and unsigned integers, a copy shares no mutable
 * state with its source.
 */
using Melnotro.Sch.Core.Constraints.Interfaces;

namespace Melnotro.Sch.Core.Constraints
{
    public class ConstraintNetGroupLayerRule : IConstraintNetGroupLayerRule
    {
        public string ToScope { get; set; }
        public uint LayerType { get; set; }
        public uint LayerId { get; set; }
        public string Attributes { get; set; }

        /// <summary>
        /// Defaults to layer type and id 0 with empty strings, so an unset rule exports with no
        /// null values.
        /// </summary>
        public ConstraintNetGroupLayerRule()
        {
            LayerType = 0u;
            LayerId = 0u;
            ToScope = string.Empty;
            Attributes = string.Empty;
        }

        private ConstraintNetGroupLayerRule(ConstraintNetGroupLayerRule rule)
        {
            LayerType = rule.LayerType;
            LayerId = rule.LayerId;
            ToScope = rule.ToScope;
            Attributes = rule.Attributes;
        }

        /// <summary>
        /// ImportFromDto overwrites all four defaults, so the result depends only on the Dto's
        /// values.
        /// </summary>
        public static ConstraintNetGroupLayerRule CreateFromDto(Dto.ConstraintNetGroupLayerRule instance)
        {
            var layerRule = new ConstraintNetGroupLayerRule();
            layerRule.ImportFromDto(instance);
            return layerRule;
        }

        public virtual ConstraintNetGroupLayerRule Clone()
        {
            return new ConstraintNetGroupLayerRule(this);
        }

        public Dto.ConstraintNetGroupLayerRule CreateDtoInstance()
        {
            var instance = new Dto.ConstraintNetGroupLayerRule();
            ExportToDto(instance);
            return instance;
        }

        private void ImportFromDto(Dto.ConstraintNetGroupLayerRule instance)
        {
            LayerType = instance.LayerType;
            LayerId = instance.LayerId;
            ToScope = instance.ToScope;
            Attributes = instance.Attributes;
        }

        private void ExportToDto(Dto.ConstraintNetGroupLayerRule instance)
        {
            instance.LayerType = LayerType;
            instance.LayerId = LayerId;
            instance.ToScope = ToScope;
            instance.Attributes = Attributes;
        }

    }
}
