/*
 * Models a rectangular schematic object that links to an RTF file. On top of the rectangular entry
 * container base, it holds a file name, a collapsed flag and a comment parameter. The comment is
 * exposed as a field object after the base fields. CopyFieldsTo passes the file name and collapsed
 * flag to a compatible target, and SetDefault resets both and applies the text and sheet-area
 * colours from preferences.
 */
using System.Collections.Generic;
using Melnotro.Sch.DataModel.Iterator;
using Melnotro.Sch.Interfaces.Objects;
using RT_SchDataModel;
using Rt_Schematic;
using Melnotro.Sch.DataModel.Fonts;

namespace Melnotro.Sch.DataModel.Objects
{
    public class SchDataRTFLink : SchDataRectangularEntryContainer, ISchDataRTFLink
    {
        public SchDataRTFLink(ISch_BasicContainer owner, TObjectId objectId) : base(owner, objectId)
        {
            // The comment parameter is created with no owner container; callers reach it through
            // GetComment and GetFieldObjects.
            comment = new SchDataParameter(null, TObjectId.eParameter);
        }

        public bool GetCollapsed()
        {
            return collapsed;
        }

        public ISchDataParameter GetComment()
        {
            return comment;
        }

        public string GetRTFFileName()
        {
            return rtfFileName;
        }

        public void SetCollapsed(bool argValue)
        {
            collapsed = argValue;
        }

        public void SetComment(ISchDataParameter argValue)
        {
            comment = argValue;
        }

        public void SetRTFFileName(string argValue)
        {
            rtfFileName = argValue;
        }

        public override IEnumerable<ISchDataObject> GetFieldObjects()
        {
            foreach (ISchDataObject field in base.GetFieldObjects())
            {
                yield return field;
            }
            // The comment comes after every base field, so consumers enumerating field objects
            // meet it last.
            yield return comment;
        }

        public override void CopyFieldsTo(ISchDataObject argDataObject)
        {
            base.CopyFieldsTo(argDataObject);
            ISchDataRTFLink rtfLink = argDataObject as ISchDataRTFLink;
            // A target that is not an RTF link keeps only what the base copy wrote.
            if (rtfLink == null) { return; }
            rtfLink.SetRTFFileName(rtfFileName);
            rtfLink.SetCollapsed(collapsed);
        }

        public override void SetDefault(TUnitSystem argUnit)
        {
            base.SetDefault(argUnit);
            rtfFileName = string.Empty;
            collapsed = false;
            SetColor(Preferences.SchDataColorPreferences.Instance.GetText());
            SetAreaColor(Preferences.SchDataColorPreferences.Instance.GetSheetArea());
        }
        private bool collapsed;
        private ISchDataParameter comment;
        private string rtfFileName;
    }
}
