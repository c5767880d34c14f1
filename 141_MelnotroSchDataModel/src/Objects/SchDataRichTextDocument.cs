/*
 * A rectangle that carries a rich-text payload as a byte array and a border flag, with managed and
 * unmanaged-pointer ways to read and write the bytes; defaults give a solid, opaque box with the
 * border shown.
 */
using RT_SchDataModel;
using System;
using Rt_Schematic;
using Melnotro.Sch.DataModel.Interfaces;
using Melnotro.Sch.Interfaces.Objects;
using System.Runtime.InteropServices;

namespace Melnotro.Sch.DataModel.Objects
{
	public class SchDataRichTextDocument : SchDataRectangle, ISchDataRichTextDocument, ISchDataDataProvider
	{
		public SchDataRichTextDocument(ISch_BasicContainer? owner, TObjectId objectId) :
			base(owner, objectId)
		{
			data = new byte[0];
		}

        public byte[] GetData()
        {
            return data;
        }

        /// <summary>
        /// Allocates a new unmanaged block with Marshal.AllocHGlobal and copies the bytes into it;
        /// the caller owns that block and must release it with Marshal.FreeHGlobal.
        /// </summary>
        public void GetData(out nint argData, out int argSize)
        {
            argSize = data.Length;
            argData = Marshal.AllocHGlobal(argSize);

            Marshal.Copy(data, 0, argData, argSize);
        }

        public bool GetShowBorder()
        {
            return showBorder;
        }

        /// <summary>
        /// Stores the array reference itself, so later changes by the caller show through GetData.
        /// </summary>
        public void SetData(byte[] value)
        {
            data = value;
        }

        /// <summary>
        /// Copies argSize bytes from the pointer into a new array, so the caller may free its
        /// buffer afterwards.
        /// </summary>
        public void SetData(nint argData, int argSize)
        {
            data = new byte[argSize];

            Marshal.Copy(argData, data, 0, argSize);
        }

        public void SetShowBorder(bool argValue)
        {
            showBorder = argValue;
        }

        public override void CopyFieldsTo(ISchDataObject argDataObject)
        {
            base.CopyFieldsTo(argDataObject);

            if (argDataObject is not ISchDataRichTextDocument argObject)
                return;

            // Only the border flag is copied here; the byte data is not passed to the target.
            argObject.SetShowBorder(showBorder);
        }

        public override void SetDefault(TUnitSystem argUnit)
        {
            base.SetDefault(argUnit);

            showBorder = true;
            SetIsSolid(true);
            SetTransparent(false);
            SetColor(Preferences.SchDataColorPreferences.Instance.GetBoxBorder());
            SetAreaColor(Preferences.SchDataColorPreferences.Instance.GetSheetArea());
        }

        private byte[] data;
        private bool showBorder;
    }
}
