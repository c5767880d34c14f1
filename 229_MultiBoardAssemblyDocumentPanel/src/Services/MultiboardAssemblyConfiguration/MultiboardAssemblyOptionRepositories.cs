/*
 * Four repositories, each wrapping one host options interface given to its constructor. Read
 * copies the host's current state into a new data object, and Write copies a data object's
 * editable fields back. Fields such as names and whether an option may be disabled are filled by
 * Read but never written, so changing them on a data object has no effect on the host. Nothing is
 * cached; every Read queries the source again.
 */
using MultiBoardAssembly.DocumentPanel.Models.MultiboardAssemblyConfiguration;
using RT_MBA.GeneralConfiguration;
using RT_MBA.ViewConfiguration;

namespace MultiBoardAssembly.DocumentPanel.Services.MultiboardAssemblyConfiguration;

/// <summary>Reads and writes the 3D view options of the document's view configuration.</summary>
public class MultiboardAssembly3DViewRepository : MultiboardAssemblyRepositoryBase<View3DOptionsDataObject, IMBA_View3DOptions>
{
    public MultiboardAssembly3DViewRepository(IMBA_View3DOptions source) : base(source)
    {
    }

    public override View3DOptionsDataObject Read()
    {
        return new View3DOptionsDataObject { ProjectionType = Source.GetState_ProjectionType() };
    }

    /// <summary>
    /// Projection type is the only field, so Write copies the whole data object.
    /// </summary>
    public override void Write(View3DOptionsDataObject dataObject)
    {
        Source.SetState_ProjectionType(dataObject.ProjectionType);
    }
}

/// <summary>
/// Reads and writes one colour option. Only the switch and the colours are written back; the
/// name, whether it may be switched off and whether it has one colour are the option's own.
/// </summary>
public class MultiboardAssemblySystemColorRepository : MultiboardAssemblyRepositoryBase<SystemColorDataObject, IMBA_ColorOption>
{
    public MultiboardAssemblySystemColorRepository(IMBA_ColorOption source) : base(source)
    {
    }

    public override SystemColorDataObject Read()
    {
        // IsEnabled takes the option's AllowDisable state and IsChecked takes its Enabled state.
        // So IsEnabled says whether the switch can be used, not whether the colour is on.
        return new SystemColorDataObject
        {
            Name = Source.GetState_Name(),
            IsEnabled = Source.GetState_AllowDisable(),
            IsChecked = Source.GetState_Enabled(),
            Color = Source.GetState_Color1(),
            Color2 = Source.GetState_Color2(),
            IsSingleColor = Source.GetState_SingleColor()
        };
    }

    /// <summary>
    /// IsEnabled, Name and IsSingleColor are not written. Color2 is written even when the option
    /// has a single colour.
    /// </summary>
    public override void Write(SystemColorDataObject dataObject)
    {
        Source.SetState_Enabled(dataObject.IsChecked);
        Source.SetState_Color1(dataObject.Color);
        Source.SetState_Color2(dataObject.Color2);
    }
}

/// <summary>Reads and writes one cutting plane of the section view.</summary>
public class MultiboardAssemblyPlaneRepository : MultiboardAssemblyRepositoryBase<SectionViewPlaneOptionsDataObject, IMBA_SectionViewPlaneOptions>
{
    public MultiboardAssemblyPlaneRepository(IMBA_SectionViewPlaneOptions source) : base(source)
    {
    }

    public override SectionViewPlaneOptionsDataObject Read()
    {
        return new SectionViewPlaneOptionsDataObject
        {
            Name = Source.GetState_Name(),
            IsEnabled = Source.GetState_Enabled(),
            CanDisable = Source.GetState_CanDisable(),
            IsFlipped = Source.GetState_Flipped()
        };
    }

    /// <summary>
    /// Name and CanDisable come from the host and are not written back; only the switch and the
    /// flip are.
    /// </summary>
    public override void Write(SectionViewPlaneOptionsDataObject dataObject)
    {
        Source.SetState_Enabled(dataObject.IsEnabled);
        Source.SetState_Flipped(dataObject.IsFlipped);
    }
}

/// <summary>Reads and writes the PCB import options of the general configuration.</summary>
public class MultiboardAssemblyPCBImportRepository : MultiboardAssemblyRepositoryBase<PCBImportDataObject, IMBA_PCBImportOptions>
{
    public MultiboardAssemblyPCBImportRepository(IMBA_PCBImportOptions source) : base(source)
    {
    }

    public override PCBImportDataObject Read()
    {
        return new PCBImportDataObject
        {
            ImportFree3DBodies = Source.GetState_ImportFree3DBodies(),
            ImportUseComponentHeightLimit = Source.GetState_ImportUseComponentHeightLimit(),
            ImportComponentHeightLimit = Source.GetState_ImportComponentHeightLimit()
        };
    }

    /// <summary>
    /// All three fields are written unconditionally, so the height limit is stored even while its
    /// use is switched off.
    /// </summary>
    public override void Write(PCBImportDataObject dataObject)
    {
        Source.SetState_ImportFree3DBodies(dataObject.ImportFree3DBodies);
        Source.SetState_ImportUseComponentHeightLimit(dataObject.ImportUseComponentHeightLimit);
        Source.SetState_ImportComponentHeightLimit(dataObject.ImportComponentHeightLimit);
    }
}
