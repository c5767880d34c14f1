using System;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Page;
using Melnotro.Designer.SystemDesign.Interfaces.Hosting;
using Melnotro.Infrastructure.Commands.Interfaces;
using Rt_SystemDesign;
using Size = System.Windows.Size;

namespace Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Adapters.Document;

/// <summary>
/// The document's sheet options for the properties panel: its zones (from the document options)
/// and the sheet of the current page (or the first): margins, size and where the size comes from.
/// Lengths are in points. The choices the panel offers (zone origin, letter position, standard
/// sheet) are given as key and name pairs, and a choice is taken back by its key. Every change goes
/// through the document's command context.
/// Only the template's file name is kept here: reading a sheet template into the page is not done
/// by this adapter.
/// </summary>
public class DrawingDocumentOptionsAdapter : IDrawingDocumentOptions
{
    /// <summary>
    /// The template file kind is not named anywhere in this tree, so the panel's file dialog
    /// offers every file.
    /// </summary>
    private const string SheetTemplatesFilter = "Sheet templates (*.*)|*.*";

    /// <summary>
    /// The standard sheet sizes offered, in points (72 to the inch): ISO A4 to A0 and ANSI A to E.
    /// </summary>
    private static readonly (string Name, Size Size)[] StandardSheets =
    {
        ("A4", new Size(841.89, 595.28)),
        ("A3", new Size(1190.55, 841.89)),
        ("A2", new Size(1683.78, 1190.55)),
        ("A1", new Size(2383.94, 1683.78)),
        ("A0", new Size(3370.39, 2383.94)),
        ("A", new Size(792, 612)),
        ("B", new Size(1224, 792)),
        ("C", new Size(1584, 1224)),
        ("D", new Size(2448, 1584)),
        ("E", new Size(3168, 2448)),
    };

    private readonly DrawingDocument document;

    [Import]
    private IPropertyCommandService propertyCommandService = null!;

    [Import(AllowDefault = true)]
    private IHostingInteractionService hostingInteractionService;

    public DrawingDocumentOptionsAdapter(DrawingDocument document)
    {
        this.document = document;
    }

    private DrawingDocumentOptions Options => document.DocumentOptions;

    private PageProperties Sheet => (document.CurrentPage ?? document.Pages.FirstOrDefault())?.SheetProperties;

    public object GetZoneOrigin() => (int)Options.ZoneOrigin;

    public void SetZoneOrigin(object value)
    {
        if (TryGetKey(value, out int key) && Enum.IsDefined(typeof(ZoneOrigin), key))
            Change(Options, (ZoneOrigin)key, o => o.ZoneOrigin);
    }

    public KeyValuePair[] GetAvailableZoneOrigin() => EnumChoices<ZoneOrigin>();

    public object GetLetterPosition() => (int)Options.ZoneLetterPosition;

    public void SetLetterPosition(object value)
    {
        if (TryGetKey(value, out int key) && Enum.IsDefined(typeof(ZoneLetterPosition), key))
            Change(Options, (ZoneLetterPosition)key, o => o.ZoneLetterPosition);
    }

    public KeyValuePair[] GetAvailableLetterPosition() => EnumChoices<ZoneLetterPosition>();

    public bool GetIterateZones() => Options.IterateZonesAcrossSheets;

    public void SetIterateZones(bool value) => Change(Options, value, o => o.IterateZonesAcrossSheets);

    public bool GetShowZones() => Sheet?.ShowZones ?? false;

    public void SetShowZones(bool value) => ChangeSheet(value, s => s.ShowZones);

    public int GetHorizontalZoneCount() => Sheet?.HorizontalZoneCount ?? 0;

    public void SetHorizontalZoneCount(int count)
    {
        if (count > 0)
            ChangeSheet(count, s => s.HorizontalZoneCount);
    }

    public int GetVerticalZoneCount() => Sheet?.VerticalZoneCount ?? 0;

    public void SetVerticalZoneCount(int count)
    {
        if (count > 0)
            ChangeSheet(count, s => s.VerticalZoneCount);
    }

    public double GetTopMargin() => Sheet?.Margin?.Top ?? 0;

    public void SetTopMargin(double value) => ChangeMargin(m => new Margin(value, m.Left, m.Bottom, m.Right));

    public double GetLeftMargin() => Sheet?.Margin?.Left ?? 0;

    public void SetLeftMargin(double value) => ChangeMargin(m => new Margin(m.Top, value, m.Bottom, m.Right));

    public double GetRightMargin() => Sheet?.Margin?.Right ?? 0;

    public void SetRightMargin(double value) => ChangeMargin(m => new Margin(m.Top, m.Left, m.Bottom, value));

    public double GetBottomMargin() => Sheet?.Margin?.Bottom ?? 0;

    public void SetBottomMargin(double value) => ChangeMargin(m => new Margin(m.Top, m.Left, value, m.Right));

    public SheetSizingMode GetSheetSizingMode()
    {
        return (Sheet?.PageSizingMode ?? PageSizingMode.CustomSize) switch
        {
            PageSizingMode.StandardSize => SheetSizingMode.Standard,
            PageSizingMode.FromTemplate => SheetSizingMode.Template,
            _ => SheetSizingMode.Custom,
        };
    }

    public void SetSheetSizingMode(SheetSizingMode mode)
    {
        var sizingMode = mode switch
        {
            SheetSizingMode.Standard => PageSizingMode.StandardSize,
            SheetSizingMode.Template => PageSizingMode.FromTemplate,
            _ => PageSizingMode.CustomSize,
        };
        ChangeSheet(sizingMode, s => s.PageSizingMode);
    }

    public double GetSheetWidth() => Sheet?.Size.Width ?? 0;

    public void SetSheetWidth(double length)
    {
        var sheet = Sheet;
        if (sheet != null && length > 0)
            ChangeSheet(new Size(length, sheet.Size.Height), s => s.Size);
    }

    public double GetSheetHeight() => Sheet?.Size.Height ?? 0;

    public void SetSheetHeight(double length)
    {
        var sheet = Sheet;
        if (sheet != null && length > 0)
            ChangeSheet(new Size(sheet.Size.Width, length), s => s.Size);
    }

    /// <summary>
    /// The key of the page's standard sheet; -1 when its name is none of those offered.
    /// </summary>
    public object GetStandartSheetTemplate()
    {
        var name = Sheet?.StandardSizeName;
        return Array.FindIndex(StandardSheets, s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase));
    }

    /// <summary>
    /// Takes the standard sheet's name and size (in one step of the command context).
    /// </summary>
    public void SetStandartSheetTemplate(object value)
    {
        var sheet = Sheet;
        if (sheet == null || !TryGetKey(value, out int key) || key < 0 || key >= StandardSheets.Length)
            return;

        var (name, size) = StandardSheets[key];
        var nameCommand = propertyCommandService.GetCommand(sheet, name, s => s.StandardSizeName);
        var sizeCommand = propertyCommandService.GetCommand(sheet, size, s => s.Size);
        Execute(new[] { nameCommand, sizeCommand }.Where(c => c != null).ToArray());
    }

    public KeyValuePair[] GetAvailableStandartSheetTemplates()
    {
        return StandardSheets.Select((s, i) => new KeyValuePair { Key = i, Value = s.Name }).ToArray();
    }

    public string GetTemplatesFolder() => hostingInteractionService?.GetExtensionTemplatesFolder() ?? string.Empty;

    /// <summary>
    /// Nothing is cached: the templates folder is read on every request.
    /// </summary>
    public void RefreshTemplates()
    {
    }

    public string GetAvailableSheetTemplatesFilter() => SheetTemplatesFilter;

    public string GetTemplateFileName() => Sheet?.TemplateFileName ?? string.Empty;

    public void SetTemplateFileName(string value) => ChangeSheet(value, s => s.TemplateFileName);

    /// <summary>
    /// The template's file name without its folder.
    /// </summary>
    public string GetSelectedTemplate()
    {
        var fileName = Sheet?.TemplateFileName;
        return string.IsNullOrEmpty(fileName) ? string.Empty : Path.GetFileName(fileName);
    }

    /// <summary>
    /// A template chosen by name is taken from the templates folder; a full path is kept as it is.
    /// </summary>
    public void SetSelectedTemplate(string value)
    {
        if (string.IsNullOrEmpty(value))
        {
            SetTemplateFileName(string.Empty);
            return;
        }

        var folder = GetTemplatesFolder();
        var fileName = Path.IsPathRooted(value) || string.IsNullOrEmpty(folder) ? value : Path.Combine(folder, value);
        SetTemplateFileName(fileName);
    }

    private void ChangeMargin(Func<Margin, Margin> change)
    {
        var sheet = Sheet;
        if (sheet == null)
            return;

        ChangeSheet(change(sheet.Margin ?? new Margin(0, 0, 0, 0)), s => s.Margin);
    }

    private void ChangeSheet<TValue>(TValue value, Expression<Func<PageProperties, TValue>> projection)
    {
        var sheet = Sheet;
        if (sheet != null)
            Change(sheet, value, projection);
    }

    private void Change<TObject, TValue>(TObject target, TValue value, Expression<Func<TObject, TValue>> projection)
    {
        var command = propertyCommandService.GetCommand(target, value, projection);
        Execute(command == null ? new ICommand[0] : new[] { command });
    }

    private void Execute(ICommand[] commands)
    {
        if (commands.Length > 0)
            document.CommandContext.Execute(commands);

        document.Context?.SendMessage(new DrawingPrimitiveChangedMessage(this));
    }

    /// <summary>
    /// A choice comes back as its key: a number, a key and name pair, or the key as text.
    /// </summary>
    private static bool TryGetKey(object value, out int key)
    {
        switch (value)
        {
            case KeyValuePair pair:
                key = pair.Key;
                return true;
            case Enum e:
                key = Convert.ToInt32(e);
                return true;
            case string text:
                return int.TryParse(text, out key);
            case IConvertible convertible:
                try
                {
                    key = convertible.ToInt32(null);
                    return true;
                }
                catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException)
                {
                    key = 0;
                    return false;
                }
            default:
                key = 0;
                return false;
        }
    }

    /// <summary>
    /// The values of an enum as key and name pairs, the name from its Description where it has one.
    /// </summary>
    private static KeyValuePair[] EnumChoices<TEnum>() where TEnum : struct, Enum
    {
        return Enum.GetValues(typeof(TEnum)).Cast<TEnum>()
            .Select(v => new KeyValuePair
            {
                Key = Convert.ToInt32(v),
                Value = typeof(TEnum).GetField(v.ToString())?.GetCustomAttribute<DescriptionAttribute>()?.Description ?? v.ToString()
            })
            .ToArray();
    }
}
