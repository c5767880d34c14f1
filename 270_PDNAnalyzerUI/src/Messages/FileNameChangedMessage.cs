/*
 * Carries the sender and a file name. Unlike most of these messages, FileName also has a public
 * setter.
 */
using PDNAnalyzer.Contracts.Messages;

namespace PDNAnalyzer.UI.Messages;

public class FileNameChangedMessage : MessageBase
{
    public string FileName { get; set; }

    public FileNameChangedMessage(object sender,
        string fileName
    ) : base(sender)
    {
        FileName = fileName;
    }
}
