/*
 * Exposes a harness wire's data object to the engine: its name, comment, description and color,
 * and the unique ids of its end-vertex connections, shields, twists, cables and inline splices. It
 * also handles length settings. Most getters read one field of the data object. The
 * object-returning getters map each connected data object to its owner, giving null when nothing
 * is connected. Indexed getters pass the index straight to the matching id list, so valid indices
 * run from zero up to that list's Count getter minus one.
 */
using Melnotro.Sch.Base.Objects;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.Extensions;
using Rt_Schematic;

namespace Melnotro.Sch.DataModel.EngineObjects.Harness
{
    public sealed class SchHarnessWireData : SchHarnessBundleSubLineData, ISch_HarnessWireData, SCHInterfaces.ISchHarnessWireData
    {
        /// <summary>
        /// `new` hides the base property with this derived type. It holds the same object as the
        /// base when one was passed in.
        /// </summary>
        public new Objects.Harness.SchDataHarnessWireData DataObject { get; }

        public SchHarnessWireData(Objects.Harness.SchDataHarnessWireData dataObject)
            : base(dataObject)
        {
            // With a null argument, falls back to the base data object cast to the wire type; this
            // gives null if the type differs.
            DataObject = dataObject ?? base.DataObject as Objects.Harness.SchDataHarnessWireData;
        }

        public static SchHarnessWireData Create(Objects.Harness.SchDataHarnessWireData dataObject)
        {
            var result = new SchHarnessWireData(dataObject);
            // Init runs after construction, once the typed DataObject is set.
            result.Init();
            return result;
        }

        protected override SchBasicContainer CreateInstance(object dataObject)
        {
            return Create(dataObject as Objects.Harness.SchDataHarnessWireData);
        }
        
        public override TObjectId GetState_ObjectId()
        {
            return TObjectId.eHarnessWireData;
        }
        
        //ISch_HarnessWireData
        public string GetState_Name()
        {
            return DataObject.Name;
        }
        
        public string GetState_Comment()
        {
            return DataObject.Comment;
        }
        
        public string GetState_Description()
        {
            return DataObject.Description;
        }
        
        public void SetState_Color(uint color)
        {
            DataObject.Color = color;
        }
        
        public uint GetState_Color()
        {
            return DataObject.Color;
        }

        public string GetState_EndVertex1ConnectedObjectUniqueId()
        {
            return DataObject.EndVertex1ConnectedObjectUniqueId;
        }
        
        public bool GetState_IsEndVertex1ConnectedToAnyObject()
        {
            return DataObject.IsEndVertex1ConnectedToAnyObject();
        }
        
        public string GetState_EndVertex2ConnectedObjectUniqueId()
        {
            return DataObject.EndVertex2ConnectedObjectUniqueId;
        }

        public bool GetState_IsEndVertex2ConnectedToAnyObject()
        {
            return DataObject.IsEndVertex2ConnectedToAnyObject();
        }

        public string GetState_ConnectedShieldUniqueId(int index)
        {
            // Valid range is 0 to GetState_ConnectedShieldsUniqueIdsCount() - 1; the same pattern
            // holds for twists, cables and inline splices below.
            return DataObject.ConnectedShieldsUniqueIds[index];
        }
        
        public int GetState_ConnectedShieldsUniqueIdsCount()
        {
            return DataObject.ConnectedShieldsUniqueIds.Count;
        }

        public bool GetState_IsConnectedToAnyShield()
        {
            return DataObject.IsConnectedToAnyShield();
        }

        public string GetState_ConnectedTwistUniqueId(int index)
        {
            return DataObject.ConnectedTwistsUniqueIds[index];
        }
        
        public int GetState_ConnectedTwistsUniqueIdsCount()
        {
            return DataObject.ConnectedTwistsUniqueIds.Count;
        }

        public bool GetState_IsConnectedToAnyTwist()
        {
            return DataObject.IsConnectedToAnyTwist();
        }

        public string GetState_ConnectedCableUniqueId(int index)
        {
            return DataObject.ConnectedCablesUniqueIds[index];
        }
        
        public int GetState_ConnectedCablesUniqueIdsCount()
        {
            return DataObject.ConnectedCablesUniqueIds.Count;
        }

        public bool GetState_IsConnectedToAnyCable()
        {
            return DataObject.IsConnectedToAnyCable();
        }

        public string GetState_ConnectedInlineSplicesUniqueId(int index)
        {
            return DataObject.ConnectedInlineSplicesUniqueIds[index];
        }

        public int GetState_ConnectedInlineSplicesUniqueIdsCount()
        {
            return DataObject.ConnectedInlineSplicesUniqueIds.Count;
        }

        public bool GetState_IsConnectedToAnyInlineSplices()
        {
            return DataObject.IsConnectedToAnyInlineSplice();
        }

        public Rt_Schematic.ISch_BasicContainer GetState_EndVertex1ConnectedSchObject()
        {
            // Returns the owner of the connected data object, or null through `?.` when vertex 1
            // has no connection.
            return DataObject.GetEndVertex1ConnectedObject()?.GetOwner();
        }

        public Rt_Schematic.ISch_BasicContainer GetState_EndVertex2ConnectedSchObject()
        {
            return DataObject.GetEndVertex2ConnectedObject()?.GetOwner();
        }

        public Rt_Schematic.ISch_BasicContainer GetState_ConnectedCable(int index)
        {
            return DataObject.GetConnectedCable(index)?.GetOwner();
        }

        public Rt_Schematic.ISch_BasicContainer GetState_ConnectedTwist(int index)
        {
            return DataObject.GetConnectedTwist(index)?.GetOwner();
        }

        public bool GetState_IncludeCut()
        {
            // Include Cut defaults to true. It is false only when an "Include Cut" parameter
            // exists and its text equals "No" ignoring case; for example, "no" gives false, while
            // "Yes", "0" or empty text give true.
            var includeCutParameter = GetState_ParameterByName("Include Cut");
            return includeCutParameter == null || 
                   !"No".EqualsIgnoreCase(includeCutParameter.GetState_Text());
        }

        public string GetState_ColorName()
        {
            return DataObject.GetColorName();
        }

        public void SetLengthType(Rt_Schematic.THarnessWireLengthType type)
        {
            var userLength = 0L;
            // Only a switch to user-defined carries a length across. Switching to any other type
            // leaves UserLength as it is.
            var preserveUserLength = type == Rt_Schematic.THarnessWireLengthType.eUserDefined;
            if (preserveUserLength)
            {
                userLength = DataObject.LengthType switch
                {
                    THarnessWireLengthType.eCalculated => GetState_AutogeneratedLength(),
                    THarnessWireLengthType.eOffset => DataObject.Length,
                    THarnessWireLengthType.eUserDefined => DataObject.UserLength,
                    _ => userLength
                };
            }
            
            DataObject.LengthType = type;
            if (preserveUserLength)
            {
                DataObject.UserLength = userLength;
            }
        }

        public void SetUserLength(long length)
        {
            DataObject.UserLength = length;
        }

        public void SetLengthOffset(long offset)
        {
            DataObject.LengthOffset = offset;
        }

        public override long GetState_TotalLength()
        {
            return DataObject.GetTotalLength(GetState_AutogeneratedLength(), true);
        }

        public override void SetState_Length(long length)
        {
            SetLength(length);
        }
    }
}
