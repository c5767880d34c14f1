/*
 * Turns a flat list of project parameter records into grouped, display-ready view models.
 * Categorize walks four fixed name tables in order: design, layer stack, board, project. For each
 * table entry it takes at most one matching record and gives it that entry's short name and group.
 * It then puts every record whose name appears in no table into a custom group. In the layer stack
 * group, the blind and buried via counts are merged into one combined entry.
 */
using Melnotro.ProjectDialogs.Interfaces.Dto;
using Melnotro.ProjectDialogs.Interfaces.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.MainPane.ManagedEntities.ProjectParameters
{
   public class ProjectParametersCategorizer
   {
      internal static readonly string CombinedBlindBuriedViaName = "Blind via count/Buried via count";
      internal static readonly string CombinedBlindBuriedViaShortName = "Blind/Buried Via";
      /// <summary>
      /// Built once from all four tables, so adding a key to any table also keeps that name out of
      /// the custom group.
      /// </summary>
      private static readonly HashSet<string> AllMatchedNames = new HashSet<string>(GroupMapping.Design.Keys
         .Union(GroupMapping.LayerStack.Keys)
         .Union(GroupMapping.Board.Keys)
         .Union(GroupMapping.Project.Keys));
      /// <summary>
      /// Creates an empty parameter, used only for the combined via entry.
      /// </summary>
      private readonly Func<GroupedParameterViewModel> groupProjectParameterFactory;
      /// <summary>
      /// Creates a parameter from a record; used for every matched and custom entry.
      /// </summary>
      private readonly Func<ManagedProjectParameter, GroupedParameterViewModel> groupProjectParameterFromDtoFactory;

      public ProjectParametersCategorizer(
         Func<GroupedParameterViewModel> groupProjectParameterFactory,
         Func<ManagedProjectParameter, GroupedParameterViewModel> groupProjectParameterFromDtoFactory)
      {
         this.groupProjectParameterFactory = groupProjectParameterFactory;
         this.groupProjectParameterFromDtoFactory = groupProjectParameterFromDtoFactory;
      }

      public List<GroupedParameterViewModel> Categorize(IEnumerable<ManagedProjectParameter> parameterDtos)
      {
         var parameters = new List<GroupedParameterViewModel>();

         var designParameters = GroupFromParameters(parameterDtos, GroupName.Design, GroupMapping.Design);
         parameters.AddRange(designParameters);

         var layerStackParameters = GroupFromParameters(parameterDtos, GroupName.LayerStack, GroupMapping.LayerStack);
         // Runs on the layer stack list before it is added, so the merged entry appears within
         // that group.
         CombineBlindAndBurriedVias(layerStackParameters);
         parameters.AddRange(layerStackParameters);

         var boardParameters = GroupFromParameters(parameterDtos, GroupName.Board, GroupMapping.Board);
         parameters.AddRange(boardParameters);

         var projectParameters = GroupFromParameters(parameterDtos, GroupName.Project, GroupMapping.Project);
         parameters.AddRange(projectParameters);

         var otherParameters = OtherGroupFromParameters(parameterDtos);
         parameters.AddRange(otherParameters);

         return parameters;
      }

      /// <summary>
      /// Iterates the table rather than the records. Output therefore follows the table's
      /// enumeration order, and a record name present twice yields only its first occurrence.
      /// </summary>
      private List<GroupedParameterViewModel> GroupFromParameters(
         IEnumerable<ManagedProjectParameter> parameterDtos,
         string groupName,
         Dictionary<string, string> nameMappings)
      {
         var parameters = new List<GroupedParameterViewModel>();

         foreach (var nameMapping in nameMappings)
         {
            // Exact, case-sensitive comparison; a table entry with no matching record adds
            // nothing.
            var match = parameterDtos.FirstOrDefault(p => p.ParameterName == nameMapping.Key);
            if (match is not null)
            {
               var parameter = groupProjectParameterFromDtoFactory(match);
               parameter.ShortName = nameMapping.Value;
               parameter.Group = groupName;
               parameters.Add(parameter);
            }
         }

         return parameters;
      }

      private List<GroupedParameterViewModel> OtherGroupFromParameters(IEnumerable<ManagedProjectParameter> parameterDtos)
      {
         var parameters = new List<GroupedParameterViewModel>();

         foreach (var parameterDto in parameterDtos)
         {
            // Unlike the fixed groups, records with the same custom name are all kept.
            if (!AllMatchedNames.Contains(parameterDto.ParameterName))
            {
               var parameter = groupProjectParameterFromDtoFactory(parameterDto);
               parameter.ShortName = parameterDto.ParameterName;
               parameter.Group = GroupName.Custom;
               parameters.Add(parameter);
            }
         }

         return parameters;
      }

      /// <summary>
      /// Combines Blind/Buried Via parameters before it
      /// </summary>
      private void CombineBlindAndBurriedVias(List<GroupedParameterViewModel> parameters)
      {
         var blind = parameters.FirstOrDefault(param => param.Name == "Blind via count");
         var burried = parameters.FirstOrDefault(param => param.Name == "Buried via count");

         if (blind is null && burried is null)
         {
            return;
         }

         // The combined entry takes the blind count's position if present, otherwise the buried
         // count's. Example: for [Layers, Thru Via, Blind Via, Buried Via], insertion at index 2
         // shifts Blind Via to 3. The removals then leave [Layers, Thru Via, Blind/Buried Via].
         int iParameter = blind is not null ? parameters.IndexOf(blind) : parameters.IndexOf(burried);
         GroupedParameterViewModel combinedVias = groupProjectParameterFactory();
         combinedVias.Name = CombinedBlindBuriedViaName;
         // A missing count shows as 0, e.g. blind 4 with no buried record gives 4/0.
         combinedVias.Value = $"{blind?.Value ?? "0"}/{burried?.Value ?? "0"}";
         // Source is fixed here rather than taken from either original record.
         combinedVias.Source = ProjectParameterSource.ProjectFile;
         combinedVias.Group = GroupName.LayerStack;
         combinedVias.ShortName = CombinedBlindBuriedViaShortName;
         parameters.Insert(iParameter, combinedVias);

         // Removal is by reference, so the indexes shifted by the insert do not matter.
         if (blind is not null)
         {
            parameters.Remove(blind);
         }

         if (burried is not null)
         {
            parameters.Remove(burried);
         }
      }

      /// <summary>
      /// Keys are full parameter names as they arrive in the records; values are the short names
      /// shown in the UI.
      /// </summary>
      internal static class GroupMapping
      {
         public static readonly Dictionary<string, string> Design = new Dictionary<string, string>
         {
            { "Number of components", "Components" },
            { "Number of pads", "Pads" },
            { "Number of nets", "Nets" },
            { "Number of variants", "Variants" },
            { "Power signals", "Power signals" }
         };

         public static readonly Dictionary<string, string> LayerStack = new Dictionary<string, string>
         {
            { "Number of layers", "Layers" },
            { "Dielectric material in Layer Stack", "Dielectric" },
            { "Thru via count", "Thru Via" },
            { "Blind via count", "Blind Via" },
            { "Buried via count", "Buried Via" },
            { "Sizes of vias", "Via Sizes" },
         };

         public static readonly Dictionary<string, string> Board = new Dictionary<string, string>
         {
            { "Min. trace width", "Min Width" },
            { "Max. trace width", "Max Width" },
            { "Number of unrouted traces", "Unrouted" },
            { "Routing topology", "Topology" },
         };

         public static readonly Dictionary<string, string> Project = new Dictionary<string, string>
         {
            { "SCH files", "SCH" },
            { "PCB files", "PCB" },
            { "BOM files", "BOM" },
            { "OUTPUTJOB files", "Outjob" },
            { "Type of project", "Type" },
         };
      }

      /// <summary>
      /// These names must match the keys preset in ProjectParametersUiSettings, since IsExpanded
      /// throws for any other group.
      /// </summary>
      internal static class GroupName
      {
         public const string Design = "Design";
         public const string LayerStack = "Layer Stack";
         public const string Board = "Board";
         public const string Project = "Project";
         public const string Custom = "Custom";
      }
   }
}
