/*
 * Hosts a WPF options view inside a WinForms options form: an ElementHost filling the form carries
 * a ContentPresenter whose content is the current view. Setting a view also takes the view's
 * DataContext as the options page when it implements IOptionsPage. The modified check, defaults,
 * data manager and post-edit overrides forward to that page and fall back to the base form when
 * there is none. Clearing the modified state reloads the view, and keyword searches highlight
 * matches inside the presenter.
 */
using System.Drawing;
using System.Windows.Controls;
using System.Windows.Forms.Integration;
using Melnotro.Controls.Wpf.Extensions;
using RT_ClientServerInterface;
using Melnotro.Designer.MultiBoardAssembly.Contracts;
using WindowsFormsApplication = System.Windows.Forms.Application;

namespace Melnotro.Designer.MultiBoardAssembly.Server.Implementation.UI
{
  /// <summary>
  /// Host for new Multi-Board Assembly options UI.
  /// </summary>
  public class MultiboardAssemblyOptionsForm : DXP.OptionsForm
  {
    readonly ContentPresenter contentPresenter;

    IOptionsPage optionsPageWrapper;

    System.ComponentModel.IContainer components = null;

    ElementHost elementHost;

    public MultiboardAssemblyOptionsForm()
    {
      InitializeComponent();

      contentPresenter = new ContentPresenter();
      // Must come after InitializeComponent, which is where elementHost is created.
      elementHost.Child = contentPresenter;
    }

    /// <summary>
    /// Set current view for host.
    /// </summary>
    public IView CurrentView
    {
      get { return contentPresenter.Content as IView; }
      private set 
      { 
        contentPresenter.Content = value;
        // Null when the view is not a FrameworkElement or its DataContext is not an IOptionsPage.
        optionsPageWrapper = ((value as System.Windows.FrameworkElement)?.DataContext as IOptionsPage);
      }
    }

    /// <summary>
    /// Set current view for host.
    /// </summary>
    public void SetView(UserControl view)
    {
      if (!Equals(contentPresenter.Content, view))
      {
        // A control that does not implement IView clears both the content and the options page,
        // because the cast yields null.
        CurrentView = view as IView;
      }
    }

    public override bool GetModified()
    {
      return optionsPageWrapper?.GetModified() ?? base.GetModified();
    }

    public override void SetDefaultState() 
    {
      base.SetDefaultState();
      optionsPageWrapper?.SetDefaultState();
    }

    protected override IOptionsFormDataManager CreateDataManager()
    {
      return optionsPageWrapper?.OptionsFormDataManager() ?? base.CreateDataManager();
    }

    public override void PostEditControls()
    {
      base.PostEditControls();
      optionsPageWrapper?.PostEditControls();
    }

    protected override void ClearModified()
    {
      base.ClearModified();

      // CurrentView may be null when no view is set, so the reload is skipped then.
      CurrentView?.Reload();
    }

    public override void SetKeywords(string argCommaList)
    {
      contentPresenter.HighlightKeywords(argCommaList);
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    void InitializeComponent()
    {
      elementHost = new ElementHost();
      SuspendLayout();
      // 
      // elementHost
      // 
      elementHost.Dock = System.Windows.Forms.DockStyle.Fill;
      elementHost.Location = new Point(0, 0);
      elementHost.Name = "elementHost";
      elementHost.Size = new Size(412, 868);
      elementHost.TabIndex = 1;
      elementHost.Text = "elementHost";
      elementHost.Child = null;
      // 
      // MultiboardAssemblyOptionsForm
      // 
      AutoScaleDimensions = new SizeF(6F, 13F);
      AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      BackColor = Color.FromArgb(85, 85, 85);
      ClientSize = new Size(412, 868);
      Controls.Add(elementHost);
      Font = new System.Drawing.Font("Segoe UI", 8F);
      KeyPreview = true;
      Name = "MultiBoardAssemblyOptionsForm";
      Text = "";
      ResumeLayout(false);
    }
  }
}
