/*
 * Represents one schematic component as a part entity with no children. It is identified by its
 * source library name and library reference, and its properties are the component's parameters.
 */
using EDP;
using GalroZo.Source_Code.Adapters;
using SelsaRix.Serializer.Model;
using System.Collections.Generic;
using RT_Workspace;

namespace GalroZo.Source_Code.Models
{
    class MelnotroComponentEntity : AbstractMelnotroEntity
    {
        private IComponent _component;

        public override CADEntityType Type => CADEntityType.Part;

        public MelnotroComponentEntity(IComponent component)
        {
            _component = component;
        }

        /// <summary>
        /// Joins the library name and reference with a backslash: library Lib.SchLib and reference
        /// R1 give Lib.SchLib\R1. FilePath reuses this value.
        /// </summary>
        protected override string GetSourceId() => _component.DM_SourceLibraryName() + @"\" + _component.DM_LibraryReference();

        protected override string GetName() => _component.DM_LibraryReference();

        protected override string GetFilePath() => SourceId;

        protected override CADFileReference GetThumbnail() => new MelnotroSchThumbnailAdapter(_component);

        /// <summary>
        /// A component is a leaf part, so it has no item list.
        /// </summary>
        protected override List<CADEntityInstance> GetItems() => null;

        /// <summary>
        /// Each parameter maps to a property whose id and name are both the parameter name, typed
        /// by GetCADType.
        /// </summary>
        protected override List<CADProperty> GetProperties()
        {
            var cadProperties = new List<CADProperty>();
            var parametersCount = _component.DM_ParameterCount();
            for (var i = 0; i < parametersCount; i++)
            {
                var parameter = _component.DM_Parameters(i);
                var parameterId = parameter.DM_UniqueId();
                var parameterName = parameter.DM_Name();
                var parameterValue = parameter.DM_Value();
                var parameterType = parameter.GetCADType();
                var cadProperty = new CADProperty(parameterName, parameterName, parameterValue, parameterType);
                cadProperties.Add(cadProperty);
            }

            return cadProperties;
        }
    }
}
