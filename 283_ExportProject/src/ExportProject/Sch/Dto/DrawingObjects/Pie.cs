using Newtonsoft.Json;

namespace ExportProject.Sch.Dto.DrawingObjects
{
    /// <summary>
    /// A pie: an arc closed to its centre.
    /// </summary>
    public class Pie : Arc
    {
        public override string Type => "pie";
    }
}
