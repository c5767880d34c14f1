using System.Windows;
using System.Windows.Controls;
using SIAnalyzer.Contracts.Repositories;

namespace SIAnalyzer.UI.View;

/// <summary>
/// Shown when the analyzer has no licence: asks the repository for a trial licence. The dialog closes
/// with true only when the repository grants one; a refusal shows its message and keeps the dialog
/// open.
/// </summary>
public class RequestLicenseWindow : Window
{
    private readonly ISIARepository repository;
    private readonly TextBlock message = new TextBlock { TextWrapping = TextWrapping.Wrap, Margin = new Thickness(8) };

    public RequestLicenseWindow(ISIARepository repository)
    {
        this.repository = repository;
        Title = "SI Analyzer";
        Width = 400;
        SizeToContent = SizeToContent.Height;

        var request = new Button { Content = "Request Trial License", Margin = new Thickness(8) };
        request.Click += (_, _) => RequestTrialLicense();
        var panel = new StackPanel();
        panel.Children.Add(message);
        panel.Children.Add(request);
        Content = panel;
    }

    public string ErrorMessage => message.Text;

    public bool RequestTrialLicense()
    {
        if (repository.RequestTrialLicense(out var errorMessage))
        {
            DialogResult = true;
            return true;
        }

        message.Text = errorMessage;
        return false;
    }
}
