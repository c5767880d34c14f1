namespace Melnotro.Sch.DataModel.EngineObjects
{
    using Melnotro.Edp.Classes.StringParameters;
    using Melnotro.Sch.DataModel.Objects;
    using Melnotro.Sch.DataModel.Utils;
    using Basic;
    using System.Collections.Generic;

    using RT_Cache;
    using SCHInterfaces;
    using Rt_Schematic;

    /// <summary>
    /// Defines the <see cref="SchTemplate" />
    /// </summary>
    public class SchTemplate : SchGraphicalObject, ISch_Template, ITemplate
    {
        /// <summary>
        /// Defines the vaultGuid
        /// </summary>
        private string vaultGuid;

        /// <summary>
        /// Defines the revisionGuid
        /// </summary>
        private string revisionGuid;

        /// <summary>
        /// Gets the DataObject
        /// </summary>
        public SchDataTemplate DataObject => this.GetDataObject() as SchDataTemplate;

        /// <summary>
        /// Initializes a new instance of the <see cref="SchTemplate"/> class.
        /// </summary>
        /// <param name="dataObject">The dataObject <see cref="SchDataTemplate"/></param>
        protected SchTemplate(SchDataTemplate dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// The Create
        /// </summary>
        /// <param name="dataObject">The dataObject <see cref="SchDataTemplate"/></param>
        /// <returns>The <see cref="SchTemplate"/></returns>
        public static SchTemplate Create(SchDataTemplate dataObject)
        {
            var sch = new SchTemplate(dataObject);
            sch.Init();

            return sch;
        }

        /// <summary>
        /// The CreateInstance
        /// </summary>
        /// <param name="dataObject">The dataObject <see cref="object"/></param>
        /// <returns>The <see cref="SchBasicContainer"/></returns>
        protected override SchBasicContainer CreateInstance(object dataObject)
        {
            return Create(dataObject as SchDataTemplate);
        }

        /// <summary>
        /// The Init
        /// </summary>
        protected override void Init()
        {
            base.Init();
            this.SetState_Default(this.DefaultUnitSystem, true, this.CreatedByDataObject);
        }

        /// <summary>
        /// The SetFromParameters
        /// </summary>
        /// <param name="parameters">The parameters <see cref="Dictionary{string, string}" /></param>
        /// <returns>The <see cref="bool"/></returns>
        protected override bool SetFromParameters(Dictionary<string, string> parameters)
        {
            // The GUIDs are kept on this wrapper, not in the data object, so CopyFieldsTo below
            // must carry them across.
            return base.SetFromParameters(parameters) |
                   parameters.Process("FileName", this.DataObject.SetFileName) |
                   parameters.Process("VaultGUID", (string v) => this.vaultGuid = v) |
                   parameters.Process("RevisionGUID", (string v) => this.revisionGuid = v);
        }

        /// <summary>
        /// The SetState_FileName
        /// </summary>
        /// <param name="value">The value <see cref="string"/></param>
        public void SetState_FileName(string value)
        {
            this.DataObject.SetFileName(value ?? string.Empty);
        }

        /// <summary>
        /// The GetState_FileName
        /// </summary>
        /// <returns>The <see cref="string"/></returns>
        public string GetState_FileName()
        {
            return this.DataObject.GetFileName();
        }

        /// <summary>
        /// The SetRevisionGuid
        /// </summary>
        /// <param name="value">The value<see cref="string"/></param>
        public void SetRevisionGuid(string value)
        {
            // Null is stored as an empty string, but the getters may still return null until a
            // setter or parameter assigns a value.
            this.revisionGuid = value ?? string.Empty;
        }

        /// <summary>
        /// The SetVaultGuid
        /// </summary>
        /// <param name="value">The value<see cref="string"/></param>
        public void SetVaultGuid(string value)
        {
            this.vaultGuid = value ?? string.Empty;
        }

        /// <summary>
        /// The GetRevisionGuid
        /// </summary>
        /// <returns>The <see cref="string"/></returns>
        public string GetRevisionGuid()
        {
            return revisionGuid;
        }

        /// <summary>
        /// The GetVaultGuid
        /// </summary>
        /// <returns>The <see cref="string"/></returns>
        public string GetVaultGuid()
        {
            return vaultGuid;
        }

        /// <summary>
        /// The GetState_Text
        /// </summary>
        /// <returns>The <see cref="string"/></returns>
        public override string GetState_Text()
        {
            return this.DataObject.GetFileName();
        }

        /// <summary>
        /// The CopyFieldsTo
        /// </summary>
        /// <param name="container">The container<see cref="SchBasicContainer"/></param>
        protected override void CopyFieldsTo(SchBasicContainer container)
        {
            base.CopyFieldsTo(container);
            // Copies only when the target is a template, since the base copy does not know about
            // these fields.
            if (container is SchTemplate sch)
            {
                sch.vaultGuid = this.vaultGuid;
                sch.revisionGuid = this.revisionGuid;
            }
        }

        /// <summary>
        /// The GetState_OwnBoundingRectangle
        /// </summary>
        /// <returns>The <see cref="TCoordRect"/></returns>
        public override TCoordRect GetState_OwnBoundingRectangle()
        {
            // A template reports the sentinel rectangle, so it adds no area to bounds
            // calculations.
            return RtSchematicExt.DefaultMaxMinRect;
        }

        /// <summary>
        /// The GetState_ObjectId
        /// </summary>
        /// <returns>The <see cref="TObjectId"/></returns>
        public override TObjectId GetState_ObjectId()
        {
            return TObjectId.eTemplate;
        }

        /// <summary>
        /// The Import_FromUser
        /// </summary>
        /// <returns>The <see cref="bool"/></returns>
        public override bool Import_FromUser()
        {
            // Templates are never imported from user input.
            return false;
        }
    }
}
