/*
 * Wraps one pad/via template so a drag controller can read it through Value.
 */
using Melnotro.PCB.Common.DocumentViews.Models;

namespace Melnotro.PCB.Common.DocumentViews.Drag;

public class PadViaTemplateDragObject(PadViaTemplate template) : IDragObject<PadViaTemplate>
{
    public PadViaTemplate Value { get; private set; } = template;
}
