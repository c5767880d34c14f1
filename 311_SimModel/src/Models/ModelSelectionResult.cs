/*
 * Holds the immutable outcome of choosing a model: whether it worked, plus the model's name, type,
 * path, library identifier, implementation file and design item id.
 */
using SimModel.DataModels.ImplementationFiles;

namespace SimModel.Models;

public struct ModelSelectionResult
{
    /// <summary>
    /// Success false, ModelType -1, empty strings, and a null implementation file;
    /// ModelSearchResult.EmptyResult builds on this value.
    /// </summary>
    public static ModelSelectionResult EmptyResult { get; } = new ModelSelectionResult(false, string.Empty, -1, string.Empty, string.Empty, null);
    
    public ModelSelectionResult(bool success, string modelName, int modelType, string modelPath, string libraryIdentifier = "", SimImplementationFile implementationFile = null, string designItemId = "")
    {
        Success = success;
        ModelName = modelName;
        ModelType = modelType;
        ModelPath = modelPath;
        LibraryIdentifier = libraryIdentifier;
        ImplementationFile = implementationFile;
        DesignItemId = designItemId;
    }

    public bool Success { get; }

    public string ModelName { get; }

    public int ModelType { get; }

    public string ModelPath { get; }

    public string LibraryIdentifier { get; }
    public SimImplementationFile ImplementationFile { get; }
    
    public string DesignItemId { get; }
}
