/*
 * Marked with the /RequestManufacturerComponentsByDescriptiveSearch route; it declares no members.
 */
using Melnotro.Alnevio.Attributes;

namespace Melnotro.Alnevio.Dto
{
    [Route("/RequestManufacturerComponentsByDescriptiveSearch")]
    public class RequestManufacturerComponentsByDescriptiveSearch
    {
    }
}
