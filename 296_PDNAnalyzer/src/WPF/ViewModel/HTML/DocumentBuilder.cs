namespace PDNAnalyzer.WPF.ViewModel.HTML
{
    /// <summary>
    /// The HTML document builder that the results tab's view model imports under the name
    /// DocumentBuilder (no file of this part held it). No file of the tree calls a member of it:
    /// the report's HTML is made by ResultTableToHTML and the report parts.
    /// </summary>
    public class DocumentBuilder
    {
    }
}
