using Newtonsoft.Json;

namespace ExportProject.Sch.Dto.DrawingObjects
{
    /// <summary>
    /// A component's designator.
    /// </summary>
    public class Designator : Label
    {
        public override string Type => "designator";
    }
}
