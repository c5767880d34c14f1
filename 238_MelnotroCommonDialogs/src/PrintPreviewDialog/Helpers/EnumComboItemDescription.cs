/*
 * Builds a combo item whose text is the resource string keyed by prefix plus enum name. It uses
 * the library's own resources when no ResourceManager is given. For example, a prefix
 * "Orientation_" with the value Landscape gives the key "Orientation_Landscape".
 */
using System;
using System.Resources;

using Melnotro.Common.Dialogs.Properties;

namespace Melnotro.Common.Dialogs.PrintPreviewDialog.Helpers
{
  public class EnumComboItemDescription : ComboItemDescription<Enum>
  {
    public EnumComboItemDescription(Enum id, string resourcePrefix, ResourceManager? resourceManager)
      : base(
        id,
        (resourceManager == null
          ? Resources.ResourceManager.GetString($"{resourcePrefix}{id}")
          : resourceManager.GetString($"{resourcePrefix}{id}"))!)
    {
    }
  }
}
