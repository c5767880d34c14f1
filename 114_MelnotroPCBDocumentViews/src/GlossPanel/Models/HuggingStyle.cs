/*
 * Hugging style choices: mixed, rounded or degrees.
 */
namespace Melnotro.PCB.DocumentViews.GlossPanel.Models
{
    public enum HuggingStyle
    {
        Mixed,
        Rounded,
        Degrees
    }
}
