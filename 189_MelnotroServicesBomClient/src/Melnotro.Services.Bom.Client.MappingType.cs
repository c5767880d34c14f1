namespace Melnotro.Services.Bom.Client
{
    using System = global::System;
    using Newtonsoft.Json;

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v12.0.0.0))")]
    public enum SupplierAttributeMappingType
    {
        [System.Runtime.Serialization.EnumMember(Value = "undefined")]
        Undefined = 0,

        [System.Runtime.Serialization.EnumMember(Value = "supplierPartNumber")]
        SupplierPartNumber = 1,

        [System.Runtime.Serialization.EnumMember(Value = "packaging")]
        Packaging = 2,

        [System.Runtime.Serialization.EnumMember(Value = "moq")]
        Moq = 3,

        [System.Runtime.Serialization.EnumMember(Value = "price")]
        Price = 4,

        [System.Runtime.Serialization.EnumMember(Value = "availableQuantity")]
        AvailableQuantity = 5,

        [System.Runtime.Serialization.EnumMember(Value = "supplierOrderQuantity")]
        SupplierOrderQuantity = 6,
    }
}
