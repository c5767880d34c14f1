using SIAnalyzer.Contracts.DataModel.Interfaces.Objects;
using SIAnalyzer.Contracts.Messages;

namespace SIAnalyzer.UI.Messages;

/// <summary>
/// Asks the document to analyze one net (or pair).
/// </summary>
public class DoNetworkAnalyzeMessage : MessageBase
{
    public DoNetworkAnalyzeMessage(object sender, INetConstraintsWrapperDataModel network) : base(sender)
    {
        Network = network;
    }

    public INetConstraintsWrapperDataModel Network { get; }
}

/// <summary>
/// Asks the document to analyze the nets of a class.
/// </summary>
public class DoNetworkClassAnalyzeMessage : MessageBase
{
    public DoNetworkClassAnalyzeMessage(object sender, INetworkClassDataModel networkClass) : base(sender)
    {
        NetworkClass = networkClass;
    }

    public INetworkClassDataModel NetworkClass { get; }
}

/// <summary>
/// Asks the main view to show the bar that offers to review and resolve the specifications.
/// </summary>
public class ShowResolveAndReviewBarMessage : MessageBase
{
    public ShowResolveAndReviewBarMessage(object sender) : base(sender)
    {
    }
}

/// <summary>
/// Asks the document to open the scan panel on the board for its sender (a net or a class).
/// </summary>
public class OpenSiaPanelMessage : MessageBase
{
    public OpenSiaPanelMessage(object sender) : base(sender)
    {
    }
}

/// <summary>
/// Tells the document that its data was changed (Modified) or saved.
/// </summary>
public class DocumentModifiedMessage : MessageBase
{
    public DocumentModifiedMessage(object sender, bool modified) : base(sender)
    {
        Modified = modified;
    }

    public bool Modified { get; }
}
