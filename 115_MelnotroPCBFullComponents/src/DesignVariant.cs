/*
 * Holds one design variant as an unchangeable pair of an ID and a display name, handed to COM
 * callers through IPCB_DesignVariant.
 */
using RT_PCB;
using System.Runtime.InteropServices;

namespace Melnotro.PCB.FullComponents
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class DesignVariant : IPCB_DesignVariant
    {
        private readonly string _name;
        private readonly string _variantId;

        /// <summary>
        /// The ID comes first and the name second.
        /// </summary>
        public DesignVariant(string variantId, string name)
        {
            _variantId = variantId;
            _name = name;
        }

        public string GetVariantID()
        {
            return _variantId;
        }

        public string GetName()
        {
            return _name;
        }
    }
}
