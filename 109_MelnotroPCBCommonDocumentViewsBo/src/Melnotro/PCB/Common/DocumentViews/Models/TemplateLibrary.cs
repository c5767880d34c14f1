/*
 * Pairs a native pad/via library object with its name and ID.
 */
namespace Melnotro.PCB.Common.DocumentViews.Models;

public class TemplateLibrary
{
    public RT_PCB.IPCB_PadViaLibrary IpcbPadViaLibrary { get; set; }
    public string LibraryName { get; set; }
    public string LibraryID { get; set; }
}
