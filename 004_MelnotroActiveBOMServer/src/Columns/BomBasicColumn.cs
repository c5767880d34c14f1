/*
 * Defines a built-in, non-custom BOM column whose cells bind to a fixed property path. Its name
 * serves as header, IdName and FiledName alike, and editability can come from an optional per-item
 * delegate.
 */
using System;
using Melnotro.ActiveBOM.Server.ViewModels;
using Melnotro.BOM.Schema;
using Melnotro.Edp.Interfaces.Converters;
using System.Windows.Data;

namespace Melnotro.ActiveBOM.Server.Columns;

public sealed class BomBasicColumn : BomColumn
{
    private readonly string bindingPath;
    private readonly Func<BomItem, bool> getCanEdit;

    public BomBasicColumn(BomColumnsSetup columnSetup, string name, string bindingPath, 
        Func<BomItem, bool> getCanEdit = null)
        : base(columnSetup, false)
    {
        DefaultHeader = name;
        this.bindingPath = bindingPath;
        this.getCanEdit = getCanEdit;
    }

    protected override Binding CreateDataSource() => new(bindingPath);

    /// <summary>
    /// With no delegate, the base rule applies, which allows editing. Either way, the base object
    /// overload still rejects rows that are not BomItem view models and blocks editing in virtual
    /// document mode.
    /// </summary>
    protected override bool IsEditableFor(BomItem item) => getCanEdit?.Invoke(item) ?? base.IsEditableFor(item);

    public override string IdName => DefaultHeader;

    public override string FiledName => DefaultHeader;

    public override string DefaultHeader { get; }

    public override bool IsDataAvailable => true;
}
