/*
 * Holds an external check's id and its enabled flag, and copies both fields one to one to and from
 * the DTO form.
 */
using Melnotro.SystemBOM.DataModel;

namespace Melnotro.SystemBOM;

public class ExternalHealthCheck
{
	public string Id { get; set; }

	public bool Enabled { get; set; }

	public static explicit operator ExternalHealthCheckDto(ExternalHealthCheck data)
	{
		return new ExternalHealthCheckDto
		{
			Id = data.Id,
			Enabled = data.Enabled,
		};
	}

	public static explicit operator ExternalHealthCheck(ExternalHealthCheckDto dto)
	{
	    return new ExternalHealthCheck
	    {
	        Id = dto.Id,
            Enabled = dto.Enabled,
        };
	}
}
