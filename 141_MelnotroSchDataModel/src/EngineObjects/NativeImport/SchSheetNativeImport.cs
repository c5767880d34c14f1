/*
 * A sheet for native import that accepts its unique ID only once. After the first non-empty value,
 * later values are ignored unless the stored ID reads back empty. Instances come from Create,
 * which runs Init after construction.
 */
using Melnotro.Sch.DataModel.Exceptions;
using Melnotro.Sch.DataModel.Objects;
using SCHInterfaces;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Rt_Schematic;

namespace Melnotro.Sch.DataModel.EngineObjects.NativeImport
{
    public class SchSheetNativeImport : SchSheet
    {
        private bool isUniqueIdSet;
        
        protected SchSheetNativeImport(SchDataSheet dataObject) : base(dataObject)
        {
            isUniqueIdSet = false;
        }

        public static SchSheetNativeImport Create(SchDataSheet dataObject)
        {
            var sheet = new SchSheetNativeImport(dataObject);
            sheet.Init();
            return sheet;
        }
        
        /// <summary>
        /// Null or empty values return early and leave an existing ID alone. For example, the
        /// sequence "A", "", "B" leaves "A".
        /// </summary>
        public override void SetState_UniqueId(string? value)
        {
            if (string.IsNullOrEmpty(value))
                return;
            
            if (!isUniqueIdSet || string.IsNullOrEmpty(GetState_UniqueId()))
            {
                isUniqueIdSet = true;
                base.SetState_UniqueId(value);
            }
        }
    }
}
