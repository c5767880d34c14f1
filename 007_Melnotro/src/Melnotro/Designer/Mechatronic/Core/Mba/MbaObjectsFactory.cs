/*
 * Factory that returns fresh concrete MBA objects through their interfaces, so consumers depend
 * only on IMbaObjectsFactory.
 */
using System.ComponentModel.Composition;
using Melnotro.Designer.Mechatronic.Contracts;

namespace Melnotro.Designer.Mechatronic.Core.Mba
{
    /// <summary>
    /// The export under the interface type lets MEF composition supply this class wherever
    /// IMbaObjectsFactory is imported.
    /// </summary>
    [Export(typeof(IMbaObjectsFactory))]
    public class MbaObjectsFactory : IMbaObjectsFactory
    {
        public IMbaPartBody CreateBodyPart()
        {
            return new MbaPartBody();
        }

        public IMbaPartPcb CreatePcbPart()
        {
            return new MbaPartPcb();
        }

        public IMbaDesignData CreateEmptyDesign()
        {
            return new MbaDesignData();
        }
    }
}
