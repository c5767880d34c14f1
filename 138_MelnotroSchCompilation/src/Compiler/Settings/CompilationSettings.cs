/*
 * Supplies compilation settings: multi-part naming, device sheet folders and one grid list per
 * unit system. Values are either read once from IGlobalSettings in the constructor or taken from
 * built-in defaults through CreateDefault. The getters return these stored values as they are.
 */
using Melnotro.Sch.Base.Settings;
using Melnotro.Sch.Base.Utils;

namespace Melnotro.Sch.Compilation.Compiler.Settings
{
    public class CompilationSettings : ICompilationSettings
    {
        private readonly MultiPartNaming multiPartNaming;
        private readonly IReadOnlyList<SheetFolderInfo>? deviceSheetsFolders;
        private readonly IReadOnlyList<Grid>?[] grids;

        public CompilationSettings(IGlobalSettings globalSettings)
        {
            multiPartNaming = globalSettings.GetMultiPartNaming();
            deviceSheetsFolders = globalSettings.DeviceSheetsFolders;
            // One grid list for each unit system with grids, the values before eUnknownSystem, as
            // GetGrids indexes by the cast value (the enum's name count also holds its aliases and
            // the unknown system).
            grids = new IReadOnlyList<Grid>[(int)Rt_Schematic.TUnitSystem.eUnknownSystem];

            // Index i runs over each unit system value below eUnknownSystem, and the cast back to
            // the enum fetches its grids.
            for (int i = 0; i < grids.Length; i++)
            {
                grids[i] = globalSettings.GetGrids((Rt_Schematic.TUnitSystem)i);
            }
        }

        private CompilationSettings()
        {
            multiPartNaming = MultiPartNaming.eAlpha;
            deviceSheetsFolders = new List<SheetFolderInfo>();
            // The defaults hold two grid lists, for unit system values 0 and 1, each with three
            // enabled grid sizes.
            grids = new IReadOnlyList<Grid>[]
            {
                new List<Grid>
                {
                    new Grid { On = true, Size = 100000 },
                    new Grid { On = true, Size = 500000 },
                    new Grid { On = true, Size = 1000000 }
                },
                new List<Grid>
                {
                    new Grid { On = true, Size = (int)393700.7874015748.RoundStd() },
                    new Grid { On = true, Size = (int)984251.968503937.RoundStd() },
                    new Grid { On = true, Size = (int)1968503.937007874.RoundStd() }
                }
            };
        }

        public static CompilationSettings CreateDefault() => new CompilationSettings();

        public MultiPartNaming GetMultiPartNaming() => multiPartNaming;

        public IReadOnlyList<SheetFolderInfo>? GetDeviceSheetsFolders() => deviceSheetsFolders;

        /// <summary>
        /// Looks up by the enum's integer value, so the array must hold an entry at that index.
        /// </summary>
        public IReadOnlyList<Grid>? GetGrids(Rt_Schematic.TUnitSystem unitSystem) => grids[(int)unitSystem];
    }
}
