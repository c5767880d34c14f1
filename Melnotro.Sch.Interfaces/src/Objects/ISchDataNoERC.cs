/*
 * Declares a marker that suppresses electrical-rule checks: an active flag, a suppress-all flag, a
 * set of error kinds, connection pairs, a symbol and an orientation.
 */
using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects.Harness;
using RT_Workspace;
using Rt_Schematic;

namespace Melnotro.Sch.Interfaces.Objects
{
    /// <summary>
    /// The schematic data model's NoERC object (implemented by Melnotro.Sch.DataModel's SchDataNoERC).
    /// </summary>
    public interface ISchDataNoERC : ISchDataGraphicalObject
    {
        TErrorKindSet GetErrorKindSetToSuppress();
        bool GetIsActive();
        TRotationBy90 GetOrientation();
        bool GetSuppressAll();
        TNoERCSymbol GetSymbol();
        /// <summary>
        /// The set is passed by ref, so callers need an assignable variable, and the callee may
        /// change it.
        /// </summary>
        void SetErrorKindSetToSuppress(ref TErrorKindSet argValue);
        void SetIsActive(bool argValue);
        void SetOrientation(TRotationBy90 argValue);
        void SetSuppressAll(bool argValue);
        void SetSymbol(TNoERCSymbol argValue);
        RT_SchDataModel.ISchDataConnectionPairArray GetConnectionPairsToSuppress();
    }
}
