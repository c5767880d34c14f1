/*
 * Keeps UI state for the parameter pane: a visibility flag, plus an expanded flag for each of five
 * preset groups. All groups start expanded, and no group can be added later.
 */
using System;
using System.Collections.Generic;

namespace Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.MainPane.ManagedEntities.ProjectParameters
{
   public class ProjectParametersUiSettings 
   {
      private bool isVisibleParameters;
      /// <summary>
      /// Keys use the default comparer, so group names must match exactly, including case.
      /// </summary>
      private Dictionary<string, bool> groupExpandState = new()
      {
         { "Design", true },
         { "Layer Stack", true },
         { "Board", true },
         { "Custom", true },
         { "Project", true },
      };

      public bool IsVisibleParameters
      {
         get => isVisibleParameters;
         set => isVisibleParameters = value;
      }


      public bool GetIsGroupExpanded(string groupName)
      {
         // Only the group names listed above are accepted; any other name throws.
         if (!groupExpandState.TryGetValue(groupName, out var isExpanded))
         {
            throw new ArgumentException(nameof(groupName));
         }

         return isExpanded;
      }

      public void SetIsGroupExpanded(string groupName, bool value)
      {
         // Same rule as the getter: an unknown name throws instead of adding a new group.
         if (!groupExpandState.ContainsKey(groupName))
         {
            throw new ArgumentException(nameof(groupName));
         }

         groupExpandState[groupName] = value;
      }
   }
}
