/*
 * Plain property bags for 3D view projection, PCB import limits, system colours and section-view
 * and section-plane options, with no behaviour of their own.
 */
using MultiBoardAssembly.DocumentPanel.Helpers;
using MultiBoardAssembly.DocumentPanel.ViewModels.MultiboardAssemblyConfiguration;
using RT_MBA.Controller;
using RT_MBA.Types;

namespace MultiBoardAssembly.DocumentPanel.Models.MultiboardAssemblyConfiguration;

public class View3DOptionsDataObject
{
	public TMBAProjectionType ProjectionType { get; set; }
}

public class PCBImportDataObject
{
	public bool ImportFree3DBodies { get; set; }
	public bool ImportUseComponentHeightLimit { get; set; }
	public int ImportComponentHeightLimit { get; set; }
}

public class SystemColorDataObject
{
	public bool IsEnabled { get; set; }
	public bool IsChecked { get; set; }
	/// <summary>
	/// Colours are packed unsigned integers, the form that BrushToPcbColorConverter accepts.
	/// </summary>
	public uint Color { get; set; }
	public uint Color2 { get; set; }
	public bool IsSingleColor { get; set; }
	public string Name { get; set; }
}

public class SectionViewOptionsDataObject
{
	public TMBASectionViewState SectionViewState { get; set; }
	public bool IsInvertCuttout { get; set; }
}

public class SectionViewPlaneOptionsDataObject
{
	public bool IsEnabled { get; set; }
	public string Name { get; set; }
	public bool CanDisable { get; set; }
	public bool IsFlipped { get; set; }
}
