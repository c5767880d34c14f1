/*
 * Carries a 3D body model's descriptive fields between Board3dBodyModelData and a serializable
 * form. The constructor copies an existing model in field by field, and ToBoard3dBodyModelData
 * builds a new model back from the same seven values.
 */
using Melnotro.Designer.Mechatronic.Contracts;
using Mechatronic.ComponentModel;
using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace Melnotro.Designer.Mechatronic
{
    [DataContract]
    class Board3dBodyModelDataContract
    {
        [DataMember]
        public string ModelFileExtension { get; set; }

        [DataMember]
        public string ModelDisplayName { get; set; }

        [DataMember]
        public string ModelIdOnServer { get; set; }

        [DataMember]
        public string ModelNetName { get; set; }

        /// <summary>
        /// Serialized under the name ModelHash, while the model-side property it maps to is
        /// ModelFileHash, so renaming it changes the serialized member name.
        /// </summary>
        [DataMember]
        public string ModelHash { get; set; }

        /// <summary>
        /// Nullable, so an unset colour or opacity stays null through a round trip instead of
        /// becoming zero.
        /// </summary>
        [DataMember]
        public uint? Color { get; set; }

        [DataMember]
        public float? Opacity { get; set; }

        public Board3dBodyModelDataContract() { }
        public Board3dBodyModelDataContract(Board3dBodyModelData value)
        {
            ModelDisplayName = value.ModelDisplayName;
            ModelIdOnServer = value.ModelIdOnServer;
            ModelFileExtension = value.ModelFileExtension;
            ModelNetName = value.ModelNetName;
            ModelHash = value.ModelFileHash;
            Color = value.Color;
            Opacity = value.Opacity;
        }

        public Board3dBodyModelData ToBoard3dBodyModelData()
        {
            return new Board3dBodyModelData()
            {
                ModelDisplayName = ModelDisplayName,
                ModelIdOnServer = ModelIdOnServer,
                ModelFileExtension = ModelFileExtension,
                ModelNetName = ModelNetName,
                ModelFileHash = ModelHash,
                Color = Color,
                Opacity = Opacity
            };
        }

    }
}
