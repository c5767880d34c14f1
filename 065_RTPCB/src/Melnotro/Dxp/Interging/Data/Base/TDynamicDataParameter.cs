namespace Melnotro.Dxp.Interging.Data.Base
{
    /// <summary>
    /// A kind of dynamic data a part catalog request asks for: all of it, the dynamic parameters,
    /// the supporting data, the aliases, or the manufacturers that have no suppliers. Held as a set in
    /// RT_Catalog2.TDynamicDataParameterList.
    /// </summary>
    public enum TDynamicDataParameter : byte
    {
        ddpAll,
        ddpDynamicParameters,
        ddpSupporting,
        ddpAliases,
        ddpManufacturerWithoutSuppliers
    }
    public static class TDynamicDataParameterConsts
    {
        public const TDynamicDataParameter First = TDynamicDataParameter.ddpAll;
        public const TDynamicDataParameter Last = TDynamicDataParameter.ddpManufacturerWithoutSuppliers;
    }
}
