using AutoMapper;

namespace Melnotro.Designer.SystemDesign.Infrastructure.Mapping.Serialization
{
	public partial class SerializationConfiguration : MapperConfiguration
	{
	}
}
