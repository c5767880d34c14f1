/*
 * Carries the sender and a list of component pin models. The constructor copies the given items
 * into a new list, so later changes to the source are not seen. A null argument makes
 * List.AddRange throw.
 */
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.Messages;
using System.Collections.Generic;

namespace PDNAnalyzer.UI.Messages;

public class ComponentPropertyChangedMessage : MessageBase
{
    public ComponentPropertyChangedMessage(object sender, IEnumerable<IComponentPinDataModel> componentPinDataModels) : base(sender)
    {
        ComponentPinDataModels = new List<IComponentPinDataModel>();
        ComponentPinDataModels.AddRange(componentPinDataModels);
    }

    public List<IComponentPinDataModel> ComponentPinDataModels { get; set; }
}
