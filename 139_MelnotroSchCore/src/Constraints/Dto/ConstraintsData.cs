/*
 * Root XML document for constraint data, read and written by XmlSerializer: lists of nets,
 * classes, differential pairs, pin pairs, xNets, sets, clearance filters, creepage and z-axis
 * rules, net groups and xNet diff pairs, plus two clearance matrices, settings and a file version.
 * Each collection's XML names come from its XmlArray and XmlArrayItem attributes, and z-axis
 * clearance constraints are written only when a product feature check allows it.
 */
using RT_ProductFeatureInterfaces;
using System.Collections.Generic;
using System.Xml.Serialization;
using Constraint = Melnotro.Sch.Core.Constraints.Dto.Constraint;

namespace Melnotro.Sch.Core.Constraints.Dto;

[XmlRoot("ConstraintsData")]
public class ConstraintsData
{
    /// <summary>
    /// A list of name/id entries stands in for a map, as XmlSerializer does not serialize
    /// dictionaries.
    /// </summary>
    [XmlArray("FlattenedNetName2ConstraintNetId")]
    [XmlArrayItem("FlattenedNetName2ConstraintNetIdEntry")]
    public List<FlattenedNetName2ConstraintNetIdEntry> FlattenedNetName2ConstraintNetId { get; set; }

    [XmlArray("CNets")]
    [XmlArrayItem("CNet")]
    public List<ConstraintNet> ConstraintNets { get; set; }

    [XmlArray("CNetClasses")]
    [XmlArrayItem("CNetClass")]
    public List<ConstraintNetClass> ConstraintNetClasses { get; set; }

    [XmlArray("CDifferentialPairs")]
    [XmlArrayItem("CDifferentialPair")]
    public List<ConstraintDifferentialPair> ConstraintDifferentialPairs { get; set; }

    [XmlArray("CDifferentialPairClasses")]
    [XmlArrayItem("CDifferentialPairClass")]
    public List<ConstraintDifferentialPairClass> ConstraintDifferentialPairClasses { get; set; }

    [XmlArray("CPinPairs")]
    [XmlArrayItem("CPinPair")]
    public List<ConstraintPinPair> ConstraintPinPairs { get; set; }

    [XmlArray("CxSigClasses")]
    [XmlArrayItem("CxSigClass")]
    public List<ConstraintxSignalClass> ConstraintxSignalClasses { get; set; }

    [XmlArray("CxNets")]
    [XmlArrayItem("CxNet")]
    public List<ConstraintxNet> ConstraintxNets { get; set; }

    [XmlArray("CXNetClasses")]
    [XmlArrayItem("CXNetClass")]
    public List<ConstraintxNetClass> ConstraintxNetClasses { get; set; }

    /// <summary>
    /// Both matrices take their property names as element names, since no XML attribute renames
    /// them.
    /// </summary>
    public ConstraintClearancesMatrix ConstraintClearancesMatrix { get; set; }

    public ConstraintClearancesMatrix ConstraintSameNetClearancesMatrix { get; set; }

    [XmlArray("CSets")]
    [XmlArrayItem("CSet")]
    public List<ConstraintSet<Constraint>> ConstraintSets { get; set; }

    [XmlArray("CClearancesMatrixSets")]
    [XmlArrayItem("CClearancesMSet")]
    public List<ConstraintClearancesMatrixSet> ConstraintClearancesMatrixSets { get; set; }

    /// <summary>
    /// Array and item share the name CClearanceFilters.
    /// </summary>
    [XmlArray("CClearanceFilters")]
    [XmlArrayItem("CClearanceFilters")]
    public List<ConstraintClearanceFilter> ConstraintClearanceFilters { get; set; }

    [XmlArray("CCMCreepageConstraints")]
    [XmlArrayItem("CCMCreepageConstraint")]
    public List<Constraint> ConstraintCreepageConstraints { get; set; }

    [XmlArray("CCMZAxisClearanceConstraints")]
    [XmlArrayItem("CCMZAxisClearanceConstraint")]
    public List<Constraint> ConstraintZAxisClearanceConstraints { get; set; }

    /// <summary>
    /// XmlSerializer calls ShouldSerialize plus a property name before writing that property, so
    /// when the resolved IPCBFeatures reports ZAxisClearanceRule as false,
    /// CCMZAxisClearanceConstraints is left out of the output; reading a document that has the
    /// element is not affected.
    /// </summary>
    public bool ShouldSerializeConstraintZAxisClearanceConstraints()
    {
        return Melnotro.Sch.Base.Utils.IoCProvider.Resolve<IPCBFeatures>().ZAxisClearanceRule();
    }

    [XmlArray("CImportedDirectiveUniqueIds")]
    [XmlArrayItem("CImportedDirectiveUniqueId")]
    public List<string> ConstraintImportedDirectiveUniqueIds { get; set; }

    [XmlArray("OtherConstraints")]
    [XmlArrayItem("ConstraintGroup")]
    public List<ConstraintsGroup> OtherConstraints { get; set; }

    [XmlArray("NetGroups")]
    [XmlArrayItem("NetGroup")]
    public List<ConstraintNetGroup> NetGroups { get; set; }

    [XmlArray("XNetDiffPairs")]
    [XmlArrayItem("XNetDiffPair")]
    public List<ConstraintxNetDiffPairData> XNetDiffPairs { get; set; }

    public ConstraintsManagerSettings Settings { get; set; }

    public ConstraintsManagerFileVersion FileVersion { get; set; }
}
