/*
 * Builds the component classes for a flattened design from two sources. Automatic classes come one
 * per physical document whose document options enable them. Manual classes are named by part info
 * or by "ClassName" parameters, when the project's class-generation options enable them. Automatic
 * classes are built first and go into the same list, so a manual name that matches an automatic
 * class's name, ignoring case, adds components to that class instead of creating a second one. A
 * class may also get a room whose scope expression selects the class by name, and the whole list
 * is sorted by the base collector before it is returned.
 */
using System;
using System.Collections.Generic;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Compilation.AdaptersUtils;
using Melnotro.Sch.Core.Constraints.Interfaces;
using Melnotro.Sch.Data.Project;
using Melnotro.Sch.Data.Project.Interfaces;
using Melnotro.Sch.SignalCreator.Model;
using RT_Workspace;

namespace Melnotro.Sch.Compilation.Adapters.Collectors;

public class ComponentClassAdaptersCollector : ObjectClassAdaptersCollector
{
    private readonly DocumentFlattenedAdapter documentFlattenedAdapter;
    private readonly IReadOnlyList<ComponentAdapter> componentAdapters;

    private readonly Data.Project.Project.ProjectOptions projectOptions;
    private readonly Data.Project.Project.ProjectClassGenOptions classGenOptions;

    public ComponentClassAdaptersCollector(DocumentFlattenedAdapter documentFlattenedAdapter,
        IReadOnlyList<ComponentAdapter> componentAdapters)
    {
        this.documentFlattenedAdapter = documentFlattenedAdapter;
        this.componentAdapters = componentAdapters;

        // Project options are read once here, so later changes to the project's options are not
        // seen by this instance.
        projectOptions = documentFlattenedAdapter.Project.ProjectOptions;
        classGenOptions = projectOptions.ClassGenOptions;
    }

    public IReadOnlyList<ComponentClassAdapter> CollectComponentClassAdapters()
    {
        var componentClassAdapters = new List<ComponentClassAdapter>();

        // The distinct owning documents are gathered first, so each document yields at most one
        // automatic class however many components sit on it.
        var docPhysicalsOfComponents = new HashSet<DocumentPhysicalAdapter>();

        foreach (var component in componentAdapters)
        {
            docPhysicalsOfComponents.Add(component.GetOwnerDocumentPhysical());
        }

        foreach (var docPhysical in docPhysicalsOfComponents)
        {
            // Options are looked up by the document's full path. A document whose options disable
            // automatic component classes gets no class at all, and its components can only join
            // manual classes.
            IDocumentOptions documentOptions = projectOptions.DocumentsOptions.GetOrDefault(docPhysical.DM_FullPath());

            if (!documentOptions.CompClassAutoEnabled)
            {
                continue;
            }

            var compsOnDocPhysical = new List<ComponentAdapter>();

            // The full component list is scanned again for each document, so the cost grows as
            // documents times components.
            foreach (var component in componentAdapters)
            {
                if (component.GetOwnerDocumentPhysical() == docPhysical)
                {
                    compsOnDocPhysical.Add(component);
                }
            }

            ComponentClassAdapter? componentClass = CreateClassFromDocumentAndComponentList(docPhysical, compsOnDocPhysical,
                documentOptions);

            if (componentClass != null)
            {
                componentClassAdapters.Add(componentClass);
            }
        }

        // This runs after the automatic pass and fills the same list, which is what lets manual
        // names reuse automatic classes.
        if (classGenOptions.CompClassManualEnabled)
        {
            BuildManualCompClasses(componentClassAdapters);
        }

        SortObjectClassAdapters(componentClassAdapters);
        return componentClassAdapters;
    }

    private ComponentClassAdapter CreateClassFromDocumentAndComponentList(DocumentPhysicalAdapter physicalDocument,
        List<ComponentAdapter> components, IDocumentOptions documentOptions)
    {
        // The class name is the document's physical room name, or, when that is null or empty, the
        // file name without its extension; for example, a file "Power.sch" with no room name gives
        // the class "Power".
        string physicalDocumentRoomName = physicalDocument.DM_PhysicalRoomName();
        if (string.IsNullOrEmpty(physicalDocumentRoomName))
        {
            physicalDocumentRoomName = PathHelper.GetFileNameWithoutExtension(physicalDocument.DM_FileName());
        }

        var docClassAdapter = new ComponentClassAdapter(Layer3Id.Create(),
            physicalDocumentRoomName,
            physicalDocument);

        foreach (var component in components)
        {
            // Inferred objects are left out and the others are added under their physical
            // designator; the class is still created even if every component on the document is
            // inferred.
            if (!component.DM_IsInferredObject())
            {
                docClassAdapter.AddComponent(component, component.DM_PhysicalDesignator());
            }
        }

        // Create room for component class
        if (documentOptions.CompClassAutoRoomEnabled)
        {
            // The room is bound to the same physical document, and its scope quotes the class
            // name; for example, the name Power gives InComponentClass('Power').
            var roomAdapter = new RoomAdapter(Layer3Id.Create(), docClassAdapter, physicalDocument);

            roomAdapter.SetRoomName(physicalDocumentRoomName);
            roomAdapter.SetScope1Expression("InComponentClass('" + physicalDocumentRoomName + "')");

            docClassAdapter.Room = roomAdapter;
        }

        return docClassAdapter;
    }

    private void BuildManualCompClasses(List<ComponentClassAdapter> componentClassAdapters)
    {
        // Inferred components never join manual classes. A non-inferred component can join several
        // classes, from its part info and from any number of parameters.
        foreach (var component in componentAdapters)
        {
            if (component.DM_IsInferredObject())
            {
                continue;
            }

            // Check if component has ComponentClasses on its PartInfo
            AddComponentToGivenManualCompClasses(component, component.PartInfo.GetComponentClasses(), componentClassAdapters);

            // Check if component has the "ClassName" on its parameters
            for (int i = 0, count = component.DM_ParameterCount(); i < count; i++)
            {
                IParameter parameter = component.DM_Parameters(i);
                // Every parameter named "ClassName", ignoring case, counts, and its value is
                // turned into individual names by CreateClassNameList.
                if (!"ClassName".Equals(parameter.DM_Name(), StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }

                IEnumerable<string> compClassesNames = CreateClassNameList(parameter.DM_Value());
                AddComponentToGivenManualCompClasses(component, compClassesNames, componentClassAdapters);
            }
        }
    }
    
    private void AddComponentToGivenManualCompClasses(ComponentAdapter component, IEnumerable<string> compClassesNames, List<ComponentClassAdapter> componentClassAdapters)
    {
        foreach ( string compClassName in compClassesNames)
        {
            // Find if the component class already exists, create it and add it to list otherwise
            ComponentClassAdapter? componentClass = componentClassAdapters.Find(c => string.Equals(c.Name, compClassName, StringComparison.OrdinalIgnoreCase));
            
            // The lookup ignores case, so "Power" and "power" reach the same class, and the first
            // spelling seen becomes its name. New manual classes belong to the flattened document
            // rather than to a physical one.
            if (componentClass is null)
            {
                componentClass = new ComponentClassAdapter(Layer3Id.Create(), compClassName, documentFlattenedAdapter);
                
                componentClassAdapters.Add(componentClass);

                // A room is only made when a class is first created here, so an automatic class
                // that gains manual members keeps its own room setting.
                if (classGenOptions.CompClassManualRoomEnabled)
                {
                    RoomAdapter roomAdapter = new RoomAdapter(Layer3Id.Create(), componentClass,
                        documentFlattenedAdapter);
            
                    roomAdapter.SetRoomName(compClassName);
                    roomAdapter.SetScope1Expression("InComponentClass('" + compClassName + "')");
                    componentClass.Room = roomAdapter;
                }
            }
            
            // Add current ComponentAdapter to the current element of the loop (ComponentClass)
            componentClass.AddComponent(component, component.DM_PhysicalDesignator());
        }
    }
}
