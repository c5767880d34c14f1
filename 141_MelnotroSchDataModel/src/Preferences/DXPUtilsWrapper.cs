/*
 * Exposes DXP.Utils.IsMelnotroViewer through the IDXPUtilsWrapper interface.
 */
using DXP;
using Melnotro.Sch.Interfaces.Core;

namespace Melnotro.Sch.DataModel.Preferences
{
    public class DXPUtilsWrapper : IDXPUtilsWrapper
    {
        public bool IsMelnotroViewer => DXP.Utils.IsMelnotroViewer();
    }
}
