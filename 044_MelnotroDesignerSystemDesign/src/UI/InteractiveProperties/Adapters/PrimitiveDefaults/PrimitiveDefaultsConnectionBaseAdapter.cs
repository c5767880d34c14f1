/*
 * Supplies the connection behaviour shared by the default-connection adapters. A subclass passes
 * its connection type to the constructor and provides the designator source and line-style
 * members, which this class exposes through the connection interface. Every net, wire, entry,
 * part, parameter and source member is inert: adders, removers and selectors do nothing, and
 * queries return empty arrays, empty strings, 0 or false, so the editor sees a connection with no
 * content. The color and preset members are virtual with 0 defaults, and the cable and direct
 * adapters override them.
 */
using ECO = RT_SystemDesign.ECO;
using IL = Rt_SystemDesign;
using IP = RT_ClientServerInterface;
using Melnotro.Designer.SystemDesign.Helpers;
using Melnotro.Designer.SystemDesign.UI.Models.PrimitiveDefaults;


namespace Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Adapters.PrimitiveDefaults
{
    public abstract class PrimitiveDefaultsConnectionBaseAdapter : PrimitiveDefaultsAdapter<DocumentDefault>,
        IL.IConnectionDrawingObject
    {
        /// <summary>
        /// Fixed at construction. SetConnectionType ignores its argument, so the type cannot change
        /// afterwards.
        /// </summary>
        private readonly ECO.TSdConnectionType connectionType;

        /// <summary>
        /// GetDesignator reads this on each call, so the subclass decides which designator object
        /// is returned.
        /// </summary>
        protected abstract IL.ILinkedPropertySource DesignatorSource { get; }

        public abstract IL.LineStyle GetLineStyle();

        public abstract void SetLineStyle(IL.LineStyle lineStyle);

        public abstract IL.LineThicknessPreset[] GetLineThicknessPresets();

        public abstract IL.LineStyleSettings GetLineStyleSettings();

        public PrimitiveDefaultsConnectionBaseAdapter(DocumentDefault documentDefault, IP.IDefaultPrimitivesOptionsPageParams optionsPageParams, ECO.TSdConnectionType connectionType) : base(documentDefault, optionsPageParams)
        {
            this.connectionType = connectionType;
        }

        public int GetIdentity()
        {
            return 0;
        }

        public IL.ObjectType GetPrimitiveType()
        {
            return IL.ObjectType.Connection;
        }

        public IL.IDrawingDocument GetGraphicalDocument()
        {
            return null;
        }

        public bool GetSelectedState()
        {
            // Reports not selected.
            return false;
        }

        public IL.ILinkedPropertySource GetDesignator()
        {
            return DesignatorSource;
        }

        public void AddParameter(string name, string value)
        {
        }

        public void RemoveParameter(string parameterName)
        {
        }

        public IL.IDrawingObjectParameter[] GetParameters()
        {
            // Parameters are not kept: AddParameter and RemoveParameter discard their input, and
            // this method returns an empty array.
            return CollectionHelper.Empty<IL.IDrawingObjectParameter>();
        }

        public string GetSource()
        {
            return string.Empty;
        }

        public void SetSource(string value)
        {
        }

        public string[] GetSources()
        {
            return CollectionHelper.Empty<string>();
        }

        public ECO.TSdConnectionType GetConnectionType()
        {
            return connectionType;
        }

        public void SetConnectionType(ECO.TSdConnectionType connectionType)
        {
        }

        public IL.IDrawingObjectConnectionNet[] GetConnectionNets()
        {
            return CollectionHelper.Empty<IL.IDrawingObjectConnectionNet>();
        }

        public IL.IDrawingObjectConnectionEntry[] GetConnectionEntries()
        {
            return CollectionHelper.Empty<IL.IDrawingObjectConnectionEntry>();
        }

        public int GetNumberOfConnections()
        {
            return 0;
        }

        public string GetSourceRelativePath(string fileName)
        {
            return string.Empty;
        }

        public void AddWire()
        {
        }

        public void RemoveWire(int key)
        {
        }

        public void SetSelectedEntry(IL.IDrawingObjectConnectionEntry selectedEntry)
        {
        }

        public void SelectHarnessSource()
        {
        }

        public void CrossProbeToConnection(string netName)
        {
        }

        public void AddPartToEntry() { }

        public void RemovePartFromEntry(int key) { }

        public IL.IDrawingObjectConnectionNetGroup[] GetConnectionNetGroups()
        {
            return new IL.IDrawingObjectConnectionNetGroup[] { };
        }

        public void AddNet(int key) { }

        public void AddNetGroup() { }

        public void RemoveNet(int key) { }

        public void RemoveNetGroup(int key) { }

        public bool CanAddWire()
        {
            // Always false, in line with AddWire doing nothing.
            return false;
        }

        public virtual uint GetLineColor()
        {
            // Fallbacks for subclasses that do not override them: the color is 0, and the preset
            // ids are 0 boxed as uint.
            return 0;
        }

        public virtual void SetLineColor(uint value)
        {
        }

        public virtual object GetThicknessPresetId()
        {
            return 0u;
        }

        public virtual void SetThicknessPresetId(object value)
        {
        }

        public virtual object GetDashPatternPresetId()
        {
            return 0u;
        }

        public virtual void SetDashPatternPresetId(object value)
        {
        }
    }
}
