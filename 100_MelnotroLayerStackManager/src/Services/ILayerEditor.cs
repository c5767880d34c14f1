/*
 * Declares the layer-editing operations of a stackup document editor and inherits the document and
 * editing-mode members of IStackupEntityEditor. Most operations that change layers come with a
 * Can-prefixed bool query that takes the same leading arguments, so a caller can test an insert,
 * move, delete or material edit before requesting it. An insert position is given by a nullable
 * reference layer id plus an insertBefore flag. A move always needs a reference layer id.
 */
using Melnotro.ExtensibleLibraries;

namespace Melnotro.LayerStackManager.Services;

public interface ILayerEditor : IStackupEntityEditor
{
    #region Layer editing

    bool CanInsertDefaultLayer(Guid layerTypeId, Guid stackId, Guid? refLayerId, bool insertBefore);

    /// <summary>
    /// Shares its first four arguments with CanInsertDefaultLayer. Instead of a layer id and an
    /// isolator flag, it takes an optional InsertOptions bundle.
    /// </summary>
    ILayer BatchInsertDefaultLayer(Guid layerTypeId, Guid stackId, Guid? refLayerId, bool insertBefore, InsertOptions? options = null);

    ILayer InsertDefaultLayer(Guid layerTypeId, Guid stackId, Guid? refLayerId, bool insertBefore, Guid? layerId = null, bool addIsolatorIfNeeded = true);

    bool CanInsertLayer(ILayerData layerData, Guid stackId, Guid? refLayerId, bool insertBefore);

    ILayer InsertLayer(ILayerData layerData, Guid stackId, Guid? refLayerId, bool insertBefore, bool addIsolatorIfNeeded = true);

    bool CanIntelliAddLayer(Guid layerTypeId, Guid stackId, Guid? refLayerId);

    ILayer IntelliAddLayer(Guid layerTypeId, Guid stackId, Guid? refLayerId);

    bool CanMoveLayer(LayerId layerId, Guid refLayerId, bool insertBefore);

    void MoveLayer(LayerId layerId, Guid refLayerId, bool insertBefore);

    bool CanMoveLayerOnePositionUp(LayerId layerId);

    void MoveLayerOnePositionUp(LayerId layerId);

    bool CanMoveLayerOnePositionDown(LayerId layerId);

    void MoveLayerOnePositionDown(LayerId layerId);

    bool CanIntelliMoveLayerUp(LayerId layerId);

    void IntelliMoveLayerUp(LayerId layerId);

    bool CanIntelliMoveLayerDown(LayerId layerId);

    void IntelliMoveLayerDown(LayerId layerId);

    bool CanEditProperty(LayerId layerId, PropertyId propertyId);

    /// <summary>
    /// Takes an optional callback that receives EditorSettings, as DeleteLayer does. Unlike
    /// DeleteLayer, it has no Can-prefixed counterpart here.
    /// </summary>
    void UpdateLayer(ILayerData layerData, Guid stackId, Action<EditorSettings> config = null);

    bool CanDeleteLayer(LayerId layerId);

    void DeleteLayer(LayerId layerId, Action<EditorSettings> config = null);

    LayerData GetLayerData(LayerId layerId);

    IEnumerable<string> GetModifiedLayerProperties(LayerId layerId);

    bool CanEditLayerMaterialProperty(LayerId selectedLayerId);

    void EditLayerMaterialProperty(LayerId selectedLayerId, Guid materialId);

    Guid? InsertLayersWithStackToSection(Guid typeId, BranchSectionId sectionId, InsertOptions insertOptions);

    #endregion Layer editing
}
