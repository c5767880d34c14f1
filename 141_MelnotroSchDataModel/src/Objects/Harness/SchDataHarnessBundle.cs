/*
 * Holds a harness bundle's length, drawn length and break-symbol flag, plus the unique ids of the
 * connection points at its two end vertices. The length lives as text in a hidden "Length"
 * parameter rather than in a field, so Length parses and formats on every access. GetFieldObjects
 * exposes that parameter after the base field objects. CopyFieldsTo and SetDefault set every
 * value, and both set IsLengthSetManually before ShowBreakSymbol because the flag's setter
 * overwrites the symbol setting.
 */
using System.Collections.Generic;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Rt_Schematic;
using RT_SchDataModel;

namespace Melnotro.Sch.DataModel.Objects.Harness
{
    /// <summary>
    /// Represents the bundle specific data model.
    /// </summary>
    public class SchDataHarnessBundle : SchDataHarnessDesignatedCord, ISchDataHarnessBundle
    {
        /// <summary>
        /// Kept non-null by the property setters, which turn null into an empty string; an empty id
        /// means that end vertex is connected to no connection point.
        /// </summary>
        private string endVertex1ConnectedConnectionPointUniqueId = string.Empty;
        private string endVertex2ConnectedConnectionPointUniqueId = string.Empty;

        /// <summary>
        /// Created in the constructor with no owner, text "0" and hidden. SetLengthParameter can
        /// replace it, and Length then reads and writes the new one.
        /// </summary>
        private ISchDataParameter lengthParameter;
        private bool isLengthSetManually;

        public long Length
        {
            get
            {
                long value;
                // Text that doesn't parse as a long, such as "" or "12.5", reads as 0.
                return !long.TryParse(lengthParameter.GetText(), out value) ? 0 : value;
            }
            set { lengthParameter.SetText(value.ToString()); }
        }

        /// <summary>
        /// The length of the bundle as drawn including the fan-out wires that start or terminate at the bundle.
        /// </summary>
        public long DrawnLength { get; set; }

        public bool IsLengthSetManually
        {
            get { return isLengthSetManually; }
            set
            {
                // Only a real change touches ShowBreakSymbol. For example, with the flag false and
                // ShowBreakSymbol true, setting the flag to false again leaves ShowBreakSymbol
                // true.
                if (isLengthSetManually == value)
                    return;
                isLengthSetManually = value;
                ShowBreakSymbol = value;
            }
        }

        public bool ShowBreakSymbol { get; set; }

        public int OldLengthValue { get; set; }

        public string EndVertex1ConnectedConnectionPointUniqueId
        {
            get { return endVertex1ConnectedConnectionPointUniqueId; }
            set { endVertex1ConnectedConnectionPointUniqueId = value ?? string.Empty; }
        }

        public string EndVertex2ConnectedConnectionPointUniqueId
        {
            get { return endVertex2ConnectedConnectionPointUniqueId; }
            set { endVertex2ConnectedConnectionPointUniqueId = value ?? string.Empty; }
        }

        public bool IsEndVertex1ConnectedToAnyConnectionPoint()
        {
            return EndVertex1ConnectedConnectionPointUniqueId.Length != 0;
        }

        public bool IsEndVertex2ConnectedToAnyConnectionPoint()
        {
            return EndVertex2ConnectedConnectionPointUniqueId.Length != 0;
        }

        public SchDataHarnessBundle(ISch_BasicContainer owner, TObjectId objectId)
            : base(owner, objectId, "Bundle1")
        {
            lengthParameter = new SchDataParameter(null, TObjectId.eParameter);
            lengthParameter.SetName("Length");
            lengthParameter.SetText("0");
            lengthParameter.SetIsHidden(true);
        }

        public virtual ISchDataParameter GetLengthParameter()
        {
            return lengthParameter;
        }

        public virtual void SetLengthParameter(ISchDataParameter value)
        {
            lengthParameter = value;
        }

        public override IEnumerable<ISchDataObject> GetFieldObjects()
        {
            foreach (var baseObject in base.GetFieldObjects())
                yield return baseObject;
            yield return lengthParameter;
        }
        
        public override void CopyFieldsTo(ISchDataObject dataObject)
        {
            base.CopyFieldsTo(dataObject);
            var dataHarnessBundle = dataObject as ISchDataHarnessBundle;
            if (dataHarnessBundle != null)
            {
                // Copies the value into the target's own length parameter, not the parameter
                // object itself.
                dataHarnessBundle.Length = Length;
                dataHarnessBundle.DrawnLength = DrawnLength;
                // Must come before the ShowBreakSymbol line: if the flag changes on the target,
                // its setter also sets the target's ShowBreakSymbol, and the next line then
                // restores the source's value.
                dataHarnessBundle.IsLengthSetManually = IsLengthSetManually;
                dataHarnessBundle.ShowBreakSymbol = ShowBreakSymbol; 
                dataHarnessBundle.EndVertex1ConnectedConnectionPointUniqueId = EndVertex1ConnectedConnectionPointUniqueId;
                dataHarnessBundle.EndVertex2ConnectedConnectionPointUniqueId = EndVertex2ConnectedConnectionPointUniqueId;
            }
        }

        public override void SetDefault(TUnitSystem unit)
        {
            base.SetDefault(unit);
            Length = 0;
            DrawnLength = 0;
            IsLengthSetManually = false;
            ShowBreakSymbol = false;
            EndVertex1ConnectedConnectionPointUniqueId = string.Empty;
            EndVertex2ConnectedConnectionPointUniqueId = string.Empty;
        }
    }
}
