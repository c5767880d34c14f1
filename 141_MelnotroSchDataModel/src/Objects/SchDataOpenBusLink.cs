/*
 * Bezier-based link data that also records two port strings, one in and one out. The strings are
 * plain fields read and written through getters and setters. CopyFieldsTo passes them to another
 * link after the base copy, and SetDefault sets a small line width after the base defaults.
 */
namespace Melnotro.Sch.DataModel.Objects
{
    using Melnotro.Sch.Interfaces.Objects;
    using RT_SchDataModel;
    using Rt_Schematic;

    /// <summary>
    ///     Specifies Open Bus Link data.
    /// </summary>
    public class SchDataOpenBusLink : SchDataBezier, ISchDataOpenBusLink
    {
        private string portIn;

        private string portOut;

        #region Constructors

        public SchDataOpenBusLink(ISch_BasicContainer owner, TObjectId objectId) :
            base(owner, objectId)
        {
        }

        #endregion Constructors

        public string GetPortIn()
        {
            return portIn;
        }

        public string GetPortOut()
        {
            return portOut;
        }

        public void SetPortIn(string argValue)
        {
            portIn = argValue;
        }

        public void SetPortOut(string argValue)
        {
            portOut = argValue;
        }

        /// <summary>
        ///     Copies properties to another object.
        /// </summary>
        /// <param name="argDataObject">Target object.</param>
        public override void CopyFieldsTo(ISchDataObject argDataObject)
        {
            // Base fields are copied first; a target that is not an ISchDataOpenBusLink receives
            // only those.
            base.CopyFieldsTo(argDataObject);
            if (!(argDataObject is ISchDataOpenBusLink objLink))
            {
                return;
            }

            objLink.SetPortIn(portIn);
            objLink.SetPortOut(portOut);
        }

        public override void SetDefault(TUnitSystem argUnit)
        {
            base.SetDefault(argUnit);
            // Runs after base.SetDefault, so this width replaces whatever width the base default
            // set.
            SetLineWidth(TSize.eSmall);
        }
    }
}
