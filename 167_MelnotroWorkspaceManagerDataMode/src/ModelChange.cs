/*
 * Records one proposed change to a component's model as an original and a new model with
 * descriptions, plus an Enabled switch choosing which side applies. The query methods classify the
 * change from those values.
 */
using static DXP.Types;
namespace Melnotro.WorkspaceManager.DataModel
{
    #region ModelChange
    internal class ModelChange : AbstractObject
    {
        #region Properties

        public ComponentImplementation OrigModel { get; set; }
        public string OrigDescr { get; set; }
        public ComponentImplementation NewModel { get; set; }
        public string NewDescr { get; set; }
        public string ModelName { get; set; }
        public bool Enabled { get; set; }
        #endregion
        #region Constructors, Destructors

        public ModelChange(ComponentImplementation origModel, string origDescr, ComponentImplementation newModel, string newDescr, string modelName, bool enabled) : base(null)
        {
            OrigModel = origModel;
            OrigDescr = origDescr;
            NewModel = newModel;
            NewDescr = newDescr;
            ModelName = modelName;
            Enabled = enabled;
        }
        #endregion
        #region AbstractObject Members

        protected override WS_Interfaces.IAdapter DoCreateAdapter()
        {
            return new ModelChangeAdapter(this);
        }

        #endregion

        #region Models Update methods
        /// <summary>
        /// Enabled picks the new side for both the description and Exists; otherwise the original
        /// side is used.
        /// </summary>
        public string Description()
        {
            if (Enabled)
                return NewDescr;
            return OrigDescr;
        }

        public bool Exists()
        {
            if (Enabled)
                return NewModel != null;
            return OrigModel != null;
        }

        /// <summary>
        /// True only when enabled: if disabled, Exists needs OrigModel non-null, which contradicts
        /// the second test. IsRemove likewise holds only when enabled, with NewModel null and
        /// OrigModel set.
        /// </summary>
        public bool IsAdd()
        {
            return Exists() && OrigModel == null;
        }

        public bool IsRemove()
        {
            return !Exists() && OrigModel != null;
        }

        /// <summary>
        /// The switched-off counterparts of add and remove, checked directly from the two models.
        /// </summary>
        public bool IsDisabledAdd()
        {
            return (!Enabled) && (OrigModel == null) && (NewModel != null);
        }

        public bool IsDisabledRemove()
        {
            return (!Enabled) && (OrigModel != null) && (NewModel == null);
        }
        #endregion
    }
    #endregion
}
