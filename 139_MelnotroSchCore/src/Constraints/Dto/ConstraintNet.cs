namespace Melnotro.Sch.Core.Constraints.Dto;

/// <summary>
/// Adds nothing to ConstraintNodesContainer; it exists as a distinct type for XmlInclude and the
/// CNets element.
/// </summary>
public class ConstraintNet : ConstraintNodesContainer;
