using System.Windows.Markup;

// The library's XAML namespace, under which views name its controls (296's batch view: its button
// and tree view).
[assembly: XmlnsDefinition("http://schemas.melnotro.com/windows/tools/2012", "Melnotro.Controls.Wpf")]
