using System.Linq;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.Interfaces.Editing;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering;
using Melnotro.Designer.SystemDesign.Interfaces.UI;
using Melnotro.Designer.SystemDesign.Specifications;
using Melnotro.Designer.SystemDesign.Specifications.GraphicalObjects;
using Melnotro.Infrastructure.Commands.Interfaces;
using Melnotro.Infrastructure.Commands.PropertySets;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Editing;

/// <summary>
/// An interactive editor of one item of type T: the first editing item, its renderer, the
/// properties the edit saved and the test that a hit lies on the item's page.
/// </summary>
public abstract class DrawingItemEditor<T> : InteractiveDrawingItemEditorBase
    where T : DrawingDocumentItem
{
    protected DrawingItemEditingData ItemEditingData => this.EditingData?.EditingItems?.FirstOrDefault();

    protected T EditingItem => (T)this.ItemEditingData?.Item;

    /// <summary>
    /// The edited item, taken when the edit begins (GetModel).
    /// </summary>
    protected T Model { get; private set; }

    protected IDrawingItemRenderer EditingItemRenderer => this.ItemEditingData?.Renderer;

    protected ICommandContext CommandContext => this.Model.Document.CommandContext;

    protected ISpecification<DrawingHitTestResult> IsCurrentPageSpec => new HitTestCurrentPageSpecification(this.Model);

    /// <summary>
    /// The properties an editor traces and stores when its edit begins, to restore or compare.
    /// </summary>
    protected PropertySet<T> SavedState { get; private set; }

    public override bool CanEdit(DrawingDocumentEditingData data)
    {
        return base.CanEdit(data) && (data.EditingItems.Length == 0 || data.EditingItems.Length == 1 && data.EditingItems[0].Item is T);
    }

    public override void OnBeginEdit(DrawingDocumentEditingData data)
    {
        base.OnBeginEdit(data);
        this.Model = this.GetModel(data);
        this.SavedState = new PropertySet<T>(this.PropertyAccessorProvider);
    }

    /// <summary>
    /// The item the edit is of: the editing data's item (for a creator, the new item it holds).
    /// </summary>
    protected virtual T GetModel(DrawingDocumentEditingData data)
    {
        return data.EditingItems.FirstOrDefault()?.Item as T;
    }
}
