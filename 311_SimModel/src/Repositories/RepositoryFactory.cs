/*
 * Builds an IRepository from one of two inputs: a schematic implementation with its component and
 * edit context, or an EDMS implementation file with its item revision, vault, model file name and
 * mapping strings. Each overload wraps its inputs in an implementation-data object, fills it, and
 * hands it to the matching repository.
 */
using SimModel.DataModels.ImplementationsData.EDMSImplementationsData;
using SimModel.DataModels.ImplementationsData.SchImplementationsData;
using SimModel.Repositories.EdmsRepositories;
using SimModel.Repositories.SchRepositories;
using Rt_EDMS;
using RT_IntegratedLibrary;
using Rt_Schematic;

namespace SimModel.Repositories;

public static class RepositoryFactory
{
    public static IRepository GetRepository(ISch_Implementation implementation, ISch_Component component, TModelEditContext context)
    {
        var implementationData = new SchImplementationData(implementation, component, context);
        // Filling runs before the repository is built, so the repository always receives populated
        // data.
        implementationData.FillImplementationData();
        return new SchRepository(implementationData, context);
    }

    public static IRepository GetRepository(
        IImplementationFile implementationFile,
        IULB_ItemRevision itemRevision,
        ISch_Component schComp,
        IEDMS_Vault vault,
        string modelFileName,
        string mapAsString,
        string excludedParts)
    {
        var implementationData = new EdmsImplementationData(implementationFile, itemRevision, schComp, vault, modelFileName, mapAsString, excludedParts);
        implementationData.FillImplementationData();
        return new EdmsRepository(implementationData);
    }
}
