/*
 * Describes a BOM comparison read from JSON. Each named variant holds Left, Right and Diff tables,
 * and each table carries columns, items with instances, risks and updates, and price and quantity
 * totals. The two enums add alias names that share the values of existing members.
 */
using System;
using System.Collections.Generic;

namespace Melnotro.BOM.Export.Contracts.JsonCompare
{
   /// <summary>
   /// Contract for exporting .json
   /// </summary>
    public interface IBomComparisonV2
    {
        /// <summary>
        /// Only a getter is declared, so callers fill or change the list but cannot replace it.
        /// </summary>
        List<IVariant> Variants
        {
            get;
        }
    }

    public interface IVariant
    {
        string Name { get; set; }
        IVariantData Data { get; set; }
    }

    public interface IVariantData
    {
        IBomTable Left { get; set; }
        IBomTable Right { get; set; }
        IBomTable Diff { get; set; }
    }

    public interface IBomTable
    {
        List<IColumn> Columns { get; }
        List<IItem> Items { get; }
        uint ProductionQuantity { get; set; }
        double ActualPricePerBoard { get; set; }
        double ActualPriceTotal { get; set; }
        double TargetPricePerBoard { get; set; }
        double TargetPriceTotal { get; set; }
        string Currency { get; set; }
        bool MultiVariant { get; set; }
        int SolutionsPerItem { get; set; }
        int SuppliersPerSolution { get; set; }
        System.DateTime DocumentDate { get; set; }
    }

    public interface IColumn
    {
        string Name { get; set; }
        string Alias { get; set; }
        bool DefaultVisibility { get; set; }
        string DefaultWidth { get; set; }
        bool IsManufacturerColumn { get; set; }
        int? ManufacturerIndex { get; set; }
        bool IsSupplierColumn { get; set; }
        int? SupplierIndex { get; set; }
        IColumn Clone();
    }

    public interface IItem
    {
        long Id { get; set; }
        int CrossId { get; set; }
        /// <summary>
        /// Alternates holds items of the same interface, so items can nest.
        /// </summary>
        List<IItem> Alternates { get; }
        Dictionary<string, string> Parameters { get; }
        List<IItemInstance> Instances { get; set; }
        List<IModifiedItemInstance> ModifiedInstances { get; set; }
        Dictionary<string, IRiskValue> Risks { get; }
        Dictionary<string, string> Urls { get; }
        Dictionary<string, IUpdateValue> Updates { get; set; }
        /// <summary>
        /// The type is nullable, so an item can carry no modification kind at all, which is
        /// different from NotChanged.
        /// </summary>
        ModificationType? ModificationType { get; set; }
        IItem Clone();
    }

    public interface IItemInstance
    {
        long Id { get; set; }
        string Designator { get; set; }
        string LogicalDesignator { get; set; }
        IItemInstance Clone();
    }

    public interface IRiskValue
    {
        RiskLevel Level { get; set; }
        string Text { get; set; }
    }

    public interface IUpdateValue
    {
        string OldValue { get; set; }
        string NewValue { get; set; }
        ModificationType ModificationType { get; set; }
    }

    public enum ModificationType
    {
        NotChanged = 0,
        Added,
        Removed,
        Updated,
        // The kinds the comparison's diff (015) gives.
        AddComponent,
        RemoveComponent,
        ChangeParameter,
        None,
        // The ActiveBOM server's (004) names for the kinds above.
        Add = Added,
        Delete = Removed,
        Deleted = Removed,
        Change = Updated,
        Changed = Updated,
        Modified = Updated
    }

    public enum RiskLevel
    {
        /// <summary>
        /// Unknown is 0, which is the value of a RiskLevel that was never set.
        /// </summary>
        Unknown = 0,
        NoRisk,
        Medium,
        High,
        // The levels the comparison's lifecycle risks (015) give.
        Info,
        Good,
        Warning,
        Error
    }

}
