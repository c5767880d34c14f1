/*
 * Fixed Guid identifiers for built-in layer material types and layer process types. They are
 * static readonly rather than const because C# does not allow Guid constants. Each value is
 * therefore parsed once, when the class is first used.
 */
using System;

namespace Melnotro.LayerStackManager.LayerSchema
{
    public static class DefaultMaterialsSchemaTypes
    {
        /// <summary>
        /// Material type ids for layers run from here through the flex coverlay entry.
        /// </summary>
        public static readonly Guid PcbLayerMaterialTypeId
            = new Guid("68edf46d-ac61-4174-b11f-6cc643a345c1");

        public static readonly Guid ConductiveLayerMaterialTypeId
            = new Guid("ae757cd9-a644-48a7-a3f8-9337580d1b57");

        public static readonly Guid FoilLayerMaterialTypeId
            = new Guid("4be0915d-5b0d-4c59-8fae-d57f8650d474");

        public static readonly Guid DielectricLayerMaterialTypeId
            = new Guid("58575900-6e27-4a35-bb32-a413aee68804");

        public static readonly Guid SurfaceLayerMaterialTypeId
            = new Guid("9109e981-d54f-4a55-a2d6-411d58cb5c47");

        public static readonly Guid CoreLayerMaterialTypeId
            = new Guid("27d70fdc-4c4e-4774-bfac-7efbb48cde47");

        public static readonly Guid PrepregLayerMaterialTypeId
            = new Guid("e04a4e7f-10f0-42df-add7-587710efd89e");

        public static readonly Guid SoldermaskLayerMaterialTypeId
            = new Guid("968469a9-c799-46e2-bc61-c05b2553ab48");

        public static readonly Guid FlexCoverlayLayerMaterialTypeId
            = new Guid("cd632416-6fe1-4ea1-bb89-01d4b2eae217");

        /// <summary>
        /// From here on the ids name processes: one surface finish layer process and five plating
        /// processes.
        /// </summary>
        public static readonly Guid PcbSurfaceFinishLayerProcessTypeId
            = new Guid("c3befca0-1ed4-44c1-bd65-1f78fc15dd56");

        public static readonly Guid HASLPlatingProcessTypeId
            = new Guid("e8b99bb8-b51f-4a6e-a0fc-7439b27f8c76");

        public static readonly Guid ENIGPlatingProcessTypeId
            = new Guid("b6b5d288-d4b3-4b60-857f-b949da02a37a");

        public static readonly Guid OSPPlatingProcessTypeId
            = new Guid("d782f951-a176-457d-bef0-463bd4d45ad7");

        public static readonly Guid IAuPlatingProcessTypeId
            = new Guid("0800b1d6-17ee-40e9-adba-334c59a1066e");

        public static readonly Guid ISnPlatingProcessTypeId
            = new Guid("4dcb0c85-3a3d-4462-9e84-a89dc57f4b84");

        /// <summary>
        /// The last three ids form a separate PE group: a layer material type plus its conductive
        /// and non-conductive materials.
        /// </summary>
        public static readonly Guid PELayerMaterialTypeId
            = new Guid("7c1d9ee0-3500-4ed1-aa62-6ad475eedc4e");

        public static readonly Guid PEConductiveMaterialTypeId
            = new Guid("d2d95de9-8a58-4fcf-9a19-dee42dceb554");

        public static readonly Guid PENonConductiveMaterialTypeId
            = new Guid("d145d278-8dce-4c31-a2bf-2cdd89e92265");

    }
}
