/*
 * Engine object for one harness entry attached to a harness connector. Its side is derived, not
 * stored: it is the opposite of the owning connector's side, or left when no owner is found. The
 * owner is looked up through Container or, failing that, the original container, searching at most
 * one level up. A harness type equal to the owner's is stored as empty, so only differing types
 * stay on the entry. For file format 1, the derived side is written to the data object before
 * export and read back through SetState_Side after import.
 */
using Melnotro.Edp.Classes.Utils;
using Melnotro.Sch.DataModel.EngineObjects.BaseObjects;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.Events.Interfaces;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.DataModel.Utils;
using Melnotro.Sch.Interfaces.Document;
using System;
using System.Reflection;
using Melnotro.Sch.Interfaces;
using rt_basic;
using Rt_Schematic;
using RT_SchDataModel;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects
{
    public class SchHarnessEntry : SchBasicEntry, ISch_HarnessEntry
    {
        //###############################################################################################################
        //
        //                                      CREATING AND DISPOSING OF THE OBJECT
        //
        //###############################################################################################################
        #region Creating and disposing of the object

        /// <summary>
        /// Initializes a new instance
        /// </summary>
        protected SchHarnessEntry(SchDataHarnessEntry dataObject)
            : base(dataObject)
        {
            // When no data object is passed, the one the base constructor ended up with is reused,
            // cast to the harness-entry data type.
            DataObject = dataObject ?? ((SchContainer)this).DataObject as SchDataHarnessEntry;
        }

        /// <summary>
        /// Creates a new instance of SchHarnessEntry
        /// </summary>
        public static SchHarnessEntry Create(SchDataHarnessEntry dataObject)
        {
            var result = new SchHarnessEntry(dataObject);

            result.Init();

            return result;
        }

        protected override SchBasicContainer CreateInstance(object dataObject)
        {
            return Create(dataObject as SchDataHarnessEntry);
        }

        #endregion

        //###############################################################################################################
        //
        //                                  OBJECT FUNCTIONS
        //
        //###############################################################################################################
        #region Object functions

        public ISch_HarnessConnector GetState_SchOwnerHarnessConnector()
        {
            return GetOwnerHarnessConnector();
        }
        //在SchHarnessConnector中接口转换为该类
        public SCHInterfaces.ISchHarnessConnector GetState_OwnerHarnessConnector()
        {
            return GetOwnerHarnessConnector();
        }


        /// <summary>
        /// Receive information from harness definition. AKA instance.
        /// </summary>
        /// <param name="harnessDefinitionEntry">The harness definition entry ("(HarnessType) Name")</param>
        public void SetState_FromHarnessDefinitionEntry(string harnessDefinitionEntry)
        {
            // Null becomes empty. Text of the form "(HarnessType) Name" is split into type and
            // name; anything else becomes the name alone and leaves the harness type unchanged.
            harnessDefinitionEntry = harnessDefinitionEntry ?? string.Empty;
            if (RtWorkspaceExt.IsHarnessIdString(harnessDefinitionEntry))//("(HarnessType) Name")
            {
                RtWorkspaceExt.ExtractHarnessIdAndInstanceName(harnessDefinitionEntry,
                    out string harnessId, out string instanceName);

                SetState_Name(instanceName);
                // The type passes through the override below, so it is stored as empty when it
                // matches the owner connector's type.
                SetState_HarnessType(harnessId);
            }
            else
            {
                SetState_Name(harnessDefinitionEntry);
            }
        }

        #endregion

        #region Sub class

        public override void SetState_Dimmed(bool value)
        {
            base.SetState_Dimmed(value);

            // Undimming turns the owner's brace highlight on and captures the connector colour;
            // dimming turns it off. Without an owner, nothing else changes.
            GetOwnerHarnessConnector()?.SetState_HighlightBrace(!value);
        }

        public override void SetState_HarnessType(string value)
        {
            value = value ?? string.Empty;

            var harnessConnector = GetOwnerHarnessConnector();
            // The comparison is ordinal and case-insensitive: an owner type "Bus" and a value
            // "bus" store an empty type. Without an owner the value is always kept.
            if (harnessConnector != null
                && string.Equals(value, harnessConnector.GetState_HarnessType(), StringComparison.OrdinalIgnoreCase))
            {//Remove duplicated information:network that already have inheritance from harness connector.
                base.SetState_HarnessType(string.Empty); //Harness type is same with harness connector
            }
            else
            {//Add repeat information: new network and customized HarnessType
                base.SetState_HarnessType(value);
            }
        }

        public override TLeftRightSide GetState_Side()
        {
            var harnessConnector = GetOwnerHarnessConnector();
            // An entry sits on the side opposite its owner's side, so a connector on the left
            // gives entries on the right. Without an owner, left is used.
            return harnessConnector != null
                ? RtUtilEx.GetOppositeSide(harnessConnector.GetState_Side())
                : TLeftRightSide.eLeftSide;
        }

        public override int GetState_SymbolWidth()
        {
            return 200000;
        }

        public override string GetState_IdentifierString()
        {
            var identifier = GetState_Name();
            // Example: name "D0" with harness type "Data" yields "D0 {Data}"; when the entry is
            // not a harness object, only the name is returned.
            if (GetState_IsHarnessObject())
            {
                identifier += " {" + GetState_HarnessType() + "}";
            }
            return identifier;
        }

        public override bool IsVertical()
        {
            // Uses the side derived by GetState_Side, not the one stored on the data object.
            var side = GetState_Side();
            return side == TLeftRightSide.eTopSide || side == TLeftRightSide.eBottomSide;
        }


        /// <summary>
        /// Это метод для соблюдения совместимости старых БД границ поддержки старого внешнего плагина
        /// </summary>
        /// <returns>Успешность выполнения операции</returns>
        public override bool Import_FromUser()
        {
            // Always throws, as does the inherited Import_FromUser_ReadOnly, which calls this.
            throw new System.NotImplementedException(GetType().Name + "." + MethodBase.GetCurrentMethod().Name);
        }

        public override TObjectId GetState_ObjectId()
        {
            return TObjectId.eHarnessEntry;
        }

        public override void HandleAfterImportEvent(ISchDataImportExportEvent schDataEvent)
        {
            base.HandleAfterImportEvent(schDataEvent);

            // Format-1 files carry the side on the data object; after import it is pushed through
            // SetState_Side.
            if (schDataEvent.GetVersion() == TFileFormatVersion.eFormat_1)
            {
                SetState_Side(DataObject.GetSide());
            }
        }

        public override void HandleBeforeExportEvent(ISchDataImportExportEvent schDataEvent)
        {
            base.HandleBeforeExportEvent(schDataEvent);

            // Before a format-1 export the derived side is written into the data object, so the
            // file carries it.
            if (schDataEvent.GetVersion() == TFileFormatVersion.eFormat_1)
            {
                DataObject.SetSide(GetState_Side());
            }
        }

        SchHarnessConnector GetOwnerHarnessConnector()
        {
            SchBasicContainer ownerContainer;

            // Container is preferred; when it is null, the original container is used.
            if (Container != null)
            {
                ownerContainer = (SchBasicContainer)Container;
            }
            else
            {
                ownerContainer = (SchBasicContainer)GetState_OriginalContainer();//框图中OwnerContainer为空
            }

            // Accepts the container itself, or that container's own container, if either is a
            // SchHarnessConnector. Deeper nesting is not searched, and null is returned.
            if (ownerContainer != null)
            {
                if (ownerContainer is SchHarnessConnector connectorObject)
                {
                    return connectorObject;
                }

                if (ownerContainer.Container != null)
                {
                    if (ownerContainer.Container is SchHarnessConnector virtualConnectorObject)
                    {
                        return virtualConnectorObject;
                    }
                }
            }
            return null;
        }
        #endregion

        #region Variables

        /// <summary>
        /// Typed view of the data object, used in this file only for the side during format-1
        /// import and export.
        /// </summary>
        private SchDataHarnessEntry DataObject { get; }

        #endregion
    }
}
