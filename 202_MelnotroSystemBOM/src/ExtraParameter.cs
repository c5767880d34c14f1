/*
 * Carries an extra parameter's id, value, provider id and value status, and converts to and from
 * the DTO by copying each field unchanged.
 */
using Melnotro.SystemBOM.DataModel;

namespace Melnotro.SystemBOM;

public sealed class ExtraParameter
{
	public string Id { get; set; }
	public string Value { get; set; }
	public string ProviderId { get; set; }
	public ExtraParameterValueStatus Status { get; set; }

	public static explicit operator ExtraParameter(ExtraParameterDto dto)
	{
		return new ExtraParameter
		{
			Id = dto.Id,
			Value = dto.Value,
			Status = dto.Status,
			ProviderId = dto.ProviderId
		};
	}

	public static explicit operator ExtraParameterDto(ExtraParameter obj)
	{
		return new ExtraParameterDto
		{
			Id = obj.Id,
			Value = obj.Value,
			Status = obj.Status,
			ProviderId = obj.ProviderId
		};
	}
}
