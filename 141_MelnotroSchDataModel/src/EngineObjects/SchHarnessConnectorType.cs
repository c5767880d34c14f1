/*
 * Text label that holds a harness connector's harness type. The connector uses its text as its own
 * text, identifier and harness type, and uses its hidden flag as the connector's hide-type state.
 * Instances come from Create, which runs Init after construction. New objects not loaded from data
 * get the text "Harness" and, when the container is a harness connector, move onto that
 * connector's location. Parameter import adds an "IsHidden" key on top of the base text
 * parameters.
 */
using Melnotro.Edp.Classes.StringParameters;
using Melnotro.Sch.DataModel.Common;
using Melnotro.Sch.DataModel.EngineObjects.BaseObjects;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.DataModel.UserModel.Objects;
using Melnotro.Sch.Interfaces.Document;
using System.Collections.Generic;
using System.Reflection;
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects
{
    public class SchHarnessConnectorType : SchComplexText, ISch_HarnessConnectorType, IHarnessConnectorType
    {
        //###############################################################################################################
        //
        //                                                            Create logic type
        //
        //###############################################################################################################
        #region Create logic type
        /// <summary>
        /// Initializes a new instance
        /// </summary>
        protected SchHarnessConnectorType(SchDataHarnessConnectorType dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Creates a new instance of SchHarnessConnectorType
        /// </summary>
        public static SchHarnessConnectorType Create(SchDataHarnessConnectorType dataObject)
        {
            var result = new SchHarnessConnectorType(dataObject);
            result.Init();
            return result;
        }

        protected override SchBasicContainer CreateInstance(object dataObject)
        {
            return Create(dataObject as SchDataHarnessConnectorType);
        }
        #endregion
        //###############################################################################################################
        //
        //                                                                  Override functions
        //
        //###############################################################################################################
        #region Override functions

        /// <summary>
        /// </summary>
        /// <param name="unit"></param>
        /// <param name="isNewObject"></param>
        /// <param name="byDataObject"></param>
        public override void SetState_Default(TUnitSystem unit, bool isNewObject, bool byDataObject)
        {
            base.SetState_Default(unit, isNewObject, byDataObject);
            // Loaded objects keep their stored text and position; only newly defaulted ones get
            // the fixed text and placement.
            if (!byDataObject)
            {
                SetState_Text("Harness"); //承接SchHarnessConnector GetState_Text()
                // When the container is not a harness connector, the text is still set but the
                // label is not moved.
                var owner = Container as ISchHarnessConnector;	//有些时候Container是为空的
                if (owner != null)
                {
                    owner.SetOwnerContainerForFieldObjects();
                    MoveToXY(owner.GetState_Location().X, owner.GetState_Location().Y);
                }
            }
        }

        // Обратный метод к PrepareProperties
        protected override bool SetFromParameters(Dictionary<string, string> parameters)
        {
            //continued from
            var result = base.SetFromParameters(parameters);

            //specified
            result |= parameters.Process("IsHidden", 
                SetState_IsHidden, GetState_IsHidden);

            // True when the base or the IsHidden key reports true; that key is handled with both
            // SetState_IsHidden and GetState_IsHidden.
            return result;
        }

        public override bool Import_FromUser()
        {
            // Always throws, so the Import_FromUser_ReadOnly inherited from SchIdentifiedObject
            // throws for this type too.
            throw new System.NotImplementedException(GetType().Name + "." + MethodBase.GetCurrentMethod().Name);
        }

        public override TObjectId GetState_ObjectId()
        {
            return TObjectId.eHarnessConnectorType;
        }
        #endregion
    }
}
