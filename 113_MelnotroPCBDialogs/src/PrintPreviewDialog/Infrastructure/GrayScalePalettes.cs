/*
 * Builds a static list of ten PaletteBrush entries when the type is first initialized. Each entry
 * holds a main brush, a grayscale brush and six more brushes, all parsed from hex color strings.
 * GetPaletteBrushes runs only from the initializer of Palettes. It creates every brush through
 * BrushConverter, then freezes the brushes in each Brushes list before returning the list. Callers
 * read Palettes and pick an entry or brush by index. Nothing here changes the list after it is
 * built, so its order and counts are exactly what the initializer spells out.
 */
namespace Melnotro.PCB.Dialogs.PrintPreviewDialog.Infrastructure;

using System.Collections.Generic;
using System.Windows.Media;
using Melnotro.Controls.Wpf;

/// <summary>
/// The class holds no instance state and every member is static, so an instance offers nothing
/// beyond what Palettes already exposes.
/// </summary>
public class GrayScalePalettes
{
    /// <summary>
    /// Filled by GetPaletteBrushes while the type's static fields are set up, so the parsing cost
    /// is paid once. The field is readonly, but the List it refers to is not: adding, removing or
    /// reordering entries through it changes what every later reader sees. If a color string failed
    /// to parse, the exception would surface as a TypeInitializationException on the first use of
    /// the type.
    /// </summary>
    public static readonly List<PaletteBrush> Palettes = GetPaletteBrushes();

    /// <summary>
    /// Creates the palettes in the order they are listed and returns them, so index 0 is the first
    /// block below and index 9 the last. Only the Palettes initializer calls it.
    /// </summary>
    private static List<PaletteBrush> GetPaletteBrushes()
    {
        // Every string is parsed separately by a new BrushConverter, so no brush object is shared
        // between two palettes or two slots, even when the strings are equal. For example, the
        // last two entries of the third palette parse the same string but are two distinct
        // objects.
        var palettes = new List<PaletteBrush>
        {
            new PaletteBrush
            {
                // ConvertFrom returns object. For a hex color string it yields a SolidColorBrush,
                // which the cast relies on. A string that is not a valid color makes ConvertFrom
                // throw before the cast is reached.
                MainBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("#080808"),
                GrayscaleBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("#0a0a0a"),
                Brushes = new List<Brush>
                {
                    (SolidColorBrush)new BrushConverter().ConvertFrom("#303030"),
                    (SolidColorBrush)new BrushConverter().ConvertFrom("#595959"),
                    (SolidColorBrush)new BrushConverter().ConvertFrom("#828282"),
                    (SolidColorBrush)new BrushConverter().ConvertFrom("#ababab"),
                    (SolidColorBrush)new BrushConverter().ConvertFrom("#d4d4d4"),
                    (SolidColorBrush)new BrushConverter().ConvertFrom("#d2d2d2")
                }
            },
            new PaletteBrush
            {
                MainBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("#0c0c0c"),
                GrayscaleBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("#0f0f0f"),
                Brushes = new List<Brush>
                {
                    (SolidColorBrush)new BrushConverter().ConvertFrom("#353535"),
                    (SolidColorBrush)new BrushConverter().ConvertFrom("#5d5d5d"),
                    (SolidColorBrush)new BrushConverter().ConvertFrom("#868686"),
                    (SolidColorBrush)new BrushConverter().ConvertFrom("#afafaf"),
                    (SolidColorBrush)new BrushConverter().ConvertFrom("#d8d8d8"),
                    (SolidColorBrush)new BrushConverter().ConvertFrom("#d7d7d7")
                }
            },
            new PaletteBrush
            {
                MainBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("#101010"),
                GrayscaleBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("#141414"),
                Brushes = new List<Brush>
                {
                    (SolidColorBrush)new BrushConverter().ConvertFrom("#393939"),
                    (SolidColorBrush)new BrushConverter().ConvertFrom("#616161"),
                    (SolidColorBrush)new BrushConverter().ConvertFrom("#8a8a8a"),
                    (SolidColorBrush)new BrushConverter().ConvertFrom("#b3b3b3"),
                    (SolidColorBrush)new BrushConverter().ConvertFrom("#dcdcdc"),
                    (SolidColorBrush)new BrushConverter().ConvertFrom("#dcdcdc")
                }
            },
            new PaletteBrush
            {
                MainBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("#141414"),
                GrayscaleBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("#191919"),
                Brushes = new List<Brush>
                {
                    (SolidColorBrush)new BrushConverter().ConvertFrom("#3d3d3d"),
                    (SolidColorBrush)new BrushConverter().ConvertFrom("#666666"),
                    (SolidColorBrush)new BrushConverter().ConvertFrom("#8e8e8e"),
                    (SolidColorBrush)new BrushConverter().ConvertFrom("#b7b7b7"),
                    (SolidColorBrush)new BrushConverter().ConvertFrom("#e0e0e0"),
                    (SolidColorBrush)new BrushConverter().ConvertFrom("#e1e1e1")
                }
            },
            new PaletteBrush
            {
                MainBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("#181818"),
                GrayscaleBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("#1e1e1e"),
                Brushes = new List<Brush>
                {
                    (SolidColorBrush)new BrushConverter().ConvertFrom("#414141"),
                    (SolidColorBrush)new BrushConverter().ConvertFrom("#6a6a6a"),
                    (SolidColorBrush)new BrushConverter().ConvertFrom("#929292"),
                    (SolidColorBrush)new BrushConverter().ConvertFrom("#bbbbbb"),
                    (SolidColorBrush)new BrushConverter().ConvertFrom("#e4e4e4"),
                    (SolidColorBrush)new BrushConverter().ConvertFrom("#e6e6e6")
                }
            },
            new PaletteBrush
            {
                MainBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("#1c1c1c"),
                GrayscaleBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("#232323"),
                Brushes = new List<Brush>
                {
                    (SolidColorBrush)new BrushConverter().ConvertFrom("#454545"),
                    (SolidColorBrush)new BrushConverter().ConvertFrom("#6e6e6e"),
                    (SolidColorBrush)new BrushConverter().ConvertFrom("#969696"),
                    (SolidColorBrush)new BrushConverter().ConvertFrom("#bfbfbf"),
                    (SolidColorBrush)new BrushConverter().ConvertFrom("#e8e8e8"),
                    (SolidColorBrush)new BrushConverter().ConvertFrom("#ebebeb")
                }
            },
            new PaletteBrush
            {
                MainBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("#202020"),
                GrayscaleBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("#282828"),
                Brushes = new List<Brush>
                {
                    (SolidColorBrush)new BrushConverter().ConvertFrom("#494949"),
                    (SolidColorBrush)new BrushConverter().ConvertFrom("#727272"),
                    (SolidColorBrush)new BrushConverter().ConvertFrom("#9b9b9b"),
                    (SolidColorBrush)new BrushConverter().ConvertFrom("#c3c3c3"),
                    (SolidColorBrush)new BrushConverter().ConvertFrom("#ececec"),
                    (SolidColorBrush)new BrushConverter().ConvertFrom("#f0f0f0")
                }
            },
            new PaletteBrush
            {
                MainBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("#242424"),
                GrayscaleBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("#2d2d2d"),
                Brushes = new List<Brush>
                {
                    (SolidColorBrush)new BrushConverter().ConvertFrom("#4d4d4d"),
                    (SolidColorBrush)new BrushConverter().ConvertFrom("#767676"),
                    (SolidColorBrush)new BrushConverter().ConvertFrom("#9f9f9f"),
                    (SolidColorBrush)new BrushConverter().ConvertFrom("#c7c7c7"),
                    (SolidColorBrush)new BrushConverter().ConvertFrom("#f0f0f0"),
                    (SolidColorBrush)new BrushConverter().ConvertFrom("#f5f5f5")
                }
            },
            new PaletteBrush
            {
                MainBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("#282828"),
                GrayscaleBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("#323232"),
                Brushes = new List<Brush>
                {
                    (SolidColorBrush)new BrushConverter().ConvertFrom("#515151"),
                    (SolidColorBrush)new BrushConverter().ConvertFrom("#7a7a7a"),
                    (SolidColorBrush)new BrushConverter().ConvertFrom("#a3a3a3"),
                    (SolidColorBrush)new BrushConverter().ConvertFrom("#cccccc"),
                    (SolidColorBrush)new BrushConverter().ConvertFrom("#f4f4f4"),
                    (SolidColorBrush)new BrushConverter().ConvertFrom("#fafafa")
                }
            },
            new PaletteBrush
            {
                MainBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("#2c2c2c"),
                GrayscaleBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("#373737"),
                Brushes = new List<Brush>
                {
                    (SolidColorBrush)new BrushConverter().ConvertFrom("#555555"),
                    (SolidColorBrush)new BrushConverter().ConvertFrom("#7e7e7e"),
                    (SolidColorBrush)new BrushConverter().ConvertFrom("#a7a7a7"),
                    (SolidColorBrush)new BrushConverter().ConvertFrom("#d0d0d0"),
                    (SolidColorBrush)new BrushConverter().ConvertFrom("#f8f8f8"),
                    (SolidColorBrush)new BrushConverter().ConvertFrom("#ffffff")
                }
            }
        };

        // Freezing runs only after every palette is built, so all sixty list brushes (ten palettes
        // of six) are frozen before the list is published through Palettes.
        foreach (var palette in palettes)
        {
            // Covers only the entries of the Brushes list of the current palette.
            foreach (var brush in palette.Brushes)
            {
                // A frozen brush cannot be modified, and a frozen Freezable may be read from
                // threads other than the one that created it. This matters for objects held in a
                // static field shared by the whole application. Setting a property such as Color
                // on a frozen brush throws InvalidOperationException.
                brush.Freeze();
            }
        }

        // The same list object becomes the value of Palettes; no copy is made.
        return palettes;
    }
}
