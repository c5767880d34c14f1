namespace SIAnalyzer.Serialization.Specifications
{
    /// <summary>
    /// One entry of the solver's built-in specification files (a JSON object of these by key): its
    /// name, its category (line impedance, return loss ...) and its goal.
    /// </summary>
    public class Specification
    {
        public string Name { get; set; }

        public string Category { get; set; }

        public SpecificationGoal Goal { get; set; }
    }

    /// <summary>
    /// A specification's goal: a plain range (impedance) or the upper boundaries of a loss over
    /// frequency ranges.
    /// </summary>
    public class SpecificationGoal
    {
        public SpecificationRange Minmax { get; set; }

        public List<SpecificationBoundary> Max { get; set; }
    }

    /// <summary>A range of plain numbers.</summary>
    public class SpecificationRange
    {
        public double Min { get; set; }

        public double Max { get; set; }
    }

    /// <summary>A boundary: the loss values over a frequency range.</summary>
    public class SpecificationBoundary
    {
        public SpecificationDataRange Range { get; set; }

        public SpecificationDataRange Value { get; set; }
    }

    /// <summary>A range whose ends carry their numbers as data.</summary>
    public class SpecificationDataRange
    {
        public SpecificationData Min { get; set; }

        public SpecificationData Max { get; set; }
    }

    /// <summary>A number as the files give it.</summary>
    public class SpecificationData
    {
        public double Data { get; set; }
    }
}
