/*
 * A rectangle-based schematic object for a functional block, whose state getters and setters read
 * and write a typed data object. It can prompt for a linked schematic file name relative to its
 * owning document. It also exposes the key components recorded for it in the project's electronics
 * system design document. That lookup finds the design function whose schematic handle is the
 * owner document's unique id and this block's unique id joined by a backslash. Each key component
 * of that function is then copied into a plain record.
 */
using Melnotro.Edp.Classes;
using Melnotro.Edp.Interfaces.ElectronicsSystemDesignInterfaces;
using Melnotro.Sch.Base.Cache;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.Commands;
using Melnotro.Sch.DataModel.EngineObjects.BaseObjects;
using Melnotro.Sch.DataModel.EngineObjects.Configurations;
using Melnotro.Sch.DataModel.EngineObjects.Extensions;
using Melnotro.Sch.DataModel.Enums;
using Melnotro.Sch.DataModel.Extensions;
using Melnotro.Sch.DataModel.FileIO;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.DataModel.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.DataModel.Utils;
using Melnotro.Sch.DataModel.Utils.Colors;
using Melnotro.Sch.Interfaces;
using EDP.SRL;
using RT_PreferencesInterfaces;
using RT_ProductFeatureInterfaces;
using RT_SafeInterfaceList;
using RT_Workspace;
using Rt_Schematic;
using SCHInterfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Sch.DataModel.EngineObjects.ElectronicsSystemDesign
{
    public class SchFunctionalBlock : SchRectangle, ISch_FunctionalBlock, ISchFunctionalBlock, IElectronicsSystemDesignKeyComponentsOwner
    {
        /// <summary>
        /// Typed view of the data object; the cast yields null if the data object is of another
        /// type.
        /// </summary>
        public SchDataFunctionalBlock DataObject => GetDataObject() as SchDataFunctionalBlock;

        protected SchFunctionalBlock(SchDataFunctionalBlock dataObject) : base(dataObject)
        {

        }

        /// <summary>
        /// The constructor is protected, so callers outside subclasses go through here, which runs
        /// Init after construction.
        /// </summary>
        public static SchFunctionalBlock Create(SchDataFunctionalBlock dataObject)
        {
            var instance = new SchFunctionalBlock(dataObject);
            instance.Init();
            return instance;
        }

        protected override SchBasicContainer CreateInstance(object dataObject) => Create(dataObject as SchDataFunctionalBlock);

        public override TObjectId GetState_ObjectId() => TObjectId.eFunctionalBlock;

        /// <summary>
        /// These accessors pass straight through to the matching DataObject property.
        /// </summary>
        public void SetState_FontId(int value)
        {
            DataObject.FontId = value;
        }

        public int GetState_FontId()
        {
            return DataObject.FontId;
        }

        public void SetState_TextColor(uint value)
        {
            DataObject.TextColor = value;
        }

        public uint GetState_TextColor()
        {
            return DataObject.TextColor;
        }

        public string GetState_Name()
        {
            return DataObject.Name;
        }

        public void SetState_Name(string value)
        {
            DataObject.Name = value;
        }

        public string GetState_SchematicFileName()
        {
            return DataObject.SchematicFileName;
        }

        public void SetState_SchematicFileName(string value)
        {
            DataObject.SchematicFileName = value;
        }

        public THorizontalAlign GetState_NameHorizontalAlignment()
        {
            return DataObject.NameHorizontalAlignment;
        }

        public TVerticalAlign GetState_NameVerticalAlignment()
        {
            return DataObject.NameVerticalAlignment;
        }

        /// <summary>
        /// Passes the current file name and the owning document's name to the helper. The document
        /// name is null when the block has no owner document. The helper's bool result and out
        /// value are returned unchanged.
        /// </summary>
        public bool SelectSchematicFileName(out string fileName)
        {
            var docName = GetOwnerDocumentExt()?.GetState_DocumentName();
            return SchDataModel.Instance.Helper.SelectSchematicFileName(GetState_SchematicFileName(), docName, out fileName);
        }

        /// <summary>
        /// Rebuilt on each access. It returns an empty list when the block has no project, the
        /// project has no design document, or no function refers to this block.
        /// </summary>
        public IReadOnlyList<IElectronicsSystemDesignKeyComponent> KeyComponents
        {
            get
            {
                var keyComponents = new List<IElectronicsSystemDesignKeyComponent>();
                IProject project = this.GetProject();

                if (project == null)
                {
                    return keyComponents;
                }

                IElectronicsSystemDesignDocument esdDocument = project.GetEsdDocument();
                if (esdDocument == null)
                {
                    return keyComponents;
                }

                // Example: owner document id D1 and block id B7 give the handle D1\B7.
                var schHandle = $"{GetOwnerDocumentExt().GetState_UniqueId()}\\{GetState_UniqueId()}";

                // Takes the first function whose handle matches, ignoring case; any later match is
                // ignored.
                IFunction function = esdDocument.DM_FunctionsCount().GetObjects(esdDocument.DM_Function).
                    FirstOrDefault(func => func.DM_SchHandle().Equals(schHandle, StringComparison.OrdinalIgnoreCase));

                if (function == null)
                {
                    return keyComponents;
                }

                var esdKeyComponents = function.DM_KeyComponentsCount().GetObjects(function.DM_KeyComponent);

                foreach (var kc in esdKeyComponents)
                {
                    // The implementation may be null. In that case both assigned fields stay null,
                    // while Description is still filled.
                    var impl = kc.DM_Implementation();
                    keyComponents.Add(new ElectronicsSystemDesignKeyComponent
                    {
                        Description = kc.DM_FamilyDescription(),
                        AssignedComponentDescription = impl?.DM_ShortDescriptorString(),
                        AssignedComponentId = impl?.DM_SchHandle()
                    });
                }

                return keyComponents;
            }
        }
    }
}
