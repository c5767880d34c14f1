/*
 * Declares the partial Consts class, giving it an empty public parameterless constructor.
 */
using Melnotro.Dxp.AutomationFramework.MelnotroInterfaces;
using Melnotro.Edp.Interfaces;

namespace Rt_Schematic
{
    public partial class Consts
    {
        public Consts()
        {
        }
    }
}
