/*
 * Exposes the attribute operations of the IExploreObjects interface through one shared instance,
 * so callers can hold an interface reference while the work is done by the static methods of
 * ExploreObjectsImplementation. Each member passes its arguments straight through and returns the
 * implementation's result unchanged, so behaviour on null containers, unknown attributes or bad
 * values is decided entirely by ExploreObjectsImplementation. No state is kept between calls, so
 * the methods can be called in any order. The three typed grid-editor import methods all feed one
 * overloaded implementation method, and the type of the value picks which overload runs.
 */
using Melnotro.Sch.Base;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Explore;
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.Utils.ExploreObjects
{
    public class ExploreObjects : IExploreObjects
    {
        /// <summary>
        /// Created once when the class is first used and then shared. No private constructor is
        /// declared, so other instances can still be made, and they behave the same because the
        /// class holds no fields.
        /// </summary>
        public static ExploreObjects Instance { get; } = new ExploreObjects();

        public bool AttributeSupportsJumping(IBasicContainer container, TObjectAttribute attribute)
        {                                             
            return ExploreObjectsImplementation.AttributeSupportsJumping(container, attribute);
        }

        /// <summary>
        /// multipleObjects is passed on as given, letting the implementation decide whether an
        /// attribute that is editable on one object may also be edited across a selection.
        /// </summary>
        public bool CanEditAttribute(IBasicContainer container, TObjectAttribute attribute, bool multipleObjects)
        {
            return ExploreObjectsImplementation.CanEditAttribute(container, attribute, multipleObjects);

        }

        /// <summary>
        /// The integer comparison result is returned exactly as the implementation computes it, so
        /// sort order and the effect of skipServerParameters are defined there.
        /// </summary>
        public int CompareAttributeValues(
            IBasicContainer container, 
            TObjectAttribute attribute, 
            IBasicContainer containerToCompare,
            bool skipServerParameters)
        {
            return ExploreObjectsImplementation.CompareAttributeValues(container, attribute, containerToCompare, skipServerParameters);
        }

        public string GetAttributeDisplayText(IBasicContainer container, TObjectAttribute attribute)
        {
            return ExploreObjectsImplementation.GetAttributeDisplayText(container, attribute);
        }

        public double GetFloatAttribute(IBasicContainer container, TObjectAttribute attribute)
        {
            return ExploreObjectsImplementation.GetFloatAttribute(container, attribute);
        }

        /// <summary>
        /// The returned container is whatever the implementation resolves. Callers would normally
        /// check AttributeSupportsJumping first for the same container and attribute.
        /// </summary>
        public IBasicContainer GetJumpTarget(IBasicContainer container, TObjectAttribute attribute)
        {
            return ExploreObjectsImplementation.GetJumpTarget(container, attribute);
        }

        public int GetOrdinalAttribute(IBasicContainer container, TObjectAttribute attribute)
        {
            return ExploreObjectsImplementation.GetOrdinalAttribute(container, attribute);
        }

        public string GetServerStringAttribute(IBasicContainer container, TObjectAttribute attribute)
        {
            return ExploreObjectsImplementation.GetServerStringAttribute(container, attribute);
        }

        public string GetStringAttribute(IBasicContainer container, TObjectAttribute attribute)
        {
            return ExploreObjectsImplementation.GetStringAttribute(container, attribute);
        }

        public bool RunEditAttributeDialog(IBasicContainer container, TObjectAttribute attribute)
        {
            return ExploreObjectsImplementation.RunEditAttributeDialog(container, attribute);
        }

        public void CopyAttributeTo(IBasicContainer source, IBasicContainer destination, TObjectAttribute attribute)
        {
            ExploreObjectsImplementation.CopyAttributeTo(source, destination, attribute);
        }

        /// <summary>
        /// Every out parameter is assigned by the forwarded call, which C# requires before this
        /// method can return. The caller gets the item list, the current text and index, the
        /// enabled flag and the per-item enabled string together in one call.
        /// </summary>
        public void ExportAttribute_ToGridEditor(
            IBasicContainer container,
            TObjectAttribute attribute, 
            bool useControlStrings,
            out string items, 
            out string text, 
            out int index,
            out bool enabled, 
            out string itemsEnabled)
        {
            ExploreObjectsImplementation.ExportAttribute_ToGridEditor(container, attribute, useControlStrings, out items, out text, out index, out enabled, out itemsEnabled);
        }

        /// <summary>
        /// The bool value makes the compiler choose the bool overload of
        /// ImportAttribute_FromGridEditor; the int and string methods below rely on the same
        /// overload resolution.
        /// </summary>
        public void ImportAttributeBool_FromGridEditor(IBasicContainer container, TObjectAttribute attribute, bool useControlStrings,
            bool value)
        {
            ExploreObjectsImplementation.ImportAttribute_FromGridEditor(container, attribute, useControlStrings, value);
        }

        public void ImportAttributeInt_FromGridEditor(IBasicContainer container, TObjectAttribute attribute, bool useControlStrings,
            int value)
        {
            ExploreObjectsImplementation.ImportAttribute_FromGridEditor(container, attribute, useControlStrings, value);
        }

        public void ImportAttributeText_FromGridEditor(IBasicContainer container, TObjectAttribute attribute, bool useControlStrings,
            string value)
        {
            ExploreObjectsImplementation.ImportAttribute_FromGridEditor(container, attribute, useControlStrings, value);
        }

        public void SetFloatAttribute(IBasicContainer container, TObjectAttribute attribute, double value)
        {
            ExploreObjectsImplementation.SetFloatAttribute(container, attribute, value);
        }

        public void SetOrdinalAttribute(IBasicContainer container, TObjectAttribute attribute, int value)
        {
            ExploreObjectsImplementation.SetOrdinalAttribute(container, attribute, value);
        }

        public void SetStringAttribute(IBasicContainer container, TObjectAttribute attribute, string value)
        {
            ExploreObjectsImplementation.SetStringAttribute(container, attribute, value);
        }

        /// <summary>
        /// The string reaches the implementation unparsed, so any coordinate parsing, unit handling
        /// and rejection of bad input happens there.
        /// </summary>
        public void SetCoordAttributeFromString(IBasicContainer container, TObjectAttribute attribute, string value)
        {
            ExploreObjectsImplementation.SetCoordAttributeFromString(container, attribute, value);
        }
    }
}
