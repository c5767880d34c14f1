/*
 * Defines the WCF data contracts that carry type metadata and type extensions through
 * IExtensibleLibraryService. TypeMetadataDto is a full type definition, while
 * TypeExtensionMetadataDto adds properties to an existing type named by ExtendedTypeId.
 */
#region Usings

using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

using Melnotro.Data.Dimensional;
using Melnotro.Infrastructure.Collections;
using Melnotro.Infrastructure.Globalization;

#endregion Usings
namespace Melnotro.ExtensibleLibraries.Service
{
    #region DataContracts

    [DataContract(Namespace="http://extlib.example/ns/Data/ExtensibleLibraries")]
    public class TypeExtensionMetadataDto
    {
        #region Properties

        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public Guid ExtendedTypeId { get; set; }

        /// <summary>
        /// With EmitDefaultValue=false the member is left out when it holds its default (false, 0,
        /// Guid.Empty or null); a reader that finds it missing keeps the default, so the value
        /// survives the round trip.
        /// </summary>
        [DataMember(EmitDefaultValue=false)]
        public bool IsMetadataReadOnly { get; set; }

        [DataMember(EmitDefaultValue=false)]
        public ChildPropertyMetadataCollection Properties { get; set; }

        #endregion Properties
    }

    [DataContract(Namespace="http://extlib.example/ns/Data/ExtensibleLibraries")]
    public class TypeMetadataDto
    {
        #region Properties

        [DataMember]
        public Guid Id { get; set; }

        /// <summary>
        /// A BaseTypeId of Guid.Empty is never written, and it reads back as Guid.Empty.
        /// </summary>
        [DataMember(EmitDefaultValue=false)]
        public Guid BaseTypeId { get; set; }

        [DataMember(EmitDefaultValue=false)]
        public bool IsAbstract { get; set; }

        /// <summary>
        /// TypeName, DisplayName and Description are always written, even when they are null.
        /// </summary>
        [DataMember]
        public string TypeName { get; set; }

        [DataMember]
        public LString DisplayName { get; set; }

        [DataMember]
        public LString Description { get; set; }

        [DataMember(EmitDefaultValue=false)]
        public int DefaultOrdering { get; set; }

        [DataMember(EmitDefaultValue=false)]
        public bool IsMetadataReadOnly { get; set; }

        [DataMember(EmitDefaultValue=false)]
        public PropertyNameCollection ShortDisplayNameProperties { get; set; }

        [DataMember(EmitDefaultValue=false)]
        public PropertyNameCollection DisplayNameProperties { get; set; }

        [DataMember(EmitDefaultValue=false)]
        public ChildPropertyMetadataCollection Properties { get; set; }

        #endregion Properties
    }

    #endregion DataContracts
}
