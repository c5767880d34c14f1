/*
 * Holds the view settings of a document view: colour options, section-view planes and the 3D
 * projection type, with defaults, copying, and reading and writing through options readers,
 * writers and the registry. ViewConfiguration owns one ColorConfiguration, one
 * SectionViewConfiguration and one View3DOptions, and all three share its DocumentViewInstance.
 * Changes reach the view through setter callbacks: ColorOption.SetState_Color1 sends an
 * apply-visual-settings command, section-plane setters call SectionViewConfiguration.ApplyChanges,
 * which forwards everything to the view's ObjectsCutter, and View3DOptions sets the projection
 * type. When the DocumentViewInstance is null, these callbacks change only the stored values. The
 * static default objects are built with a null owner and serve only as sources for CopyFrom.
 */
using CSharpPlugin.PCBLoad.Legacy;
using CSharpPlugin.Utils;
using DelphiTypes;
using DXP;
using Microsoft.Win32;
using Newtonsoft.Json;
using RT_ClientServerInterface;
using RT_CommonInterfaces;
using RT_MBA;
using RT_MBA.Types;
using RT_MBA.ViewConfiguration;
using SharpDX;
using System.Collections.Generic;
using System.IO;

namespace CSharpPlugin
{
    /// <summary>
    /// Keeps one ColorOption per entry of DefaultColorOptions and turns colour changes into view
    /// commands for the shared DocumentViewInstance.
    /// </summary>
    public class ColorConfiguration
    {
        /// <summary>
        /// The numeric value of each name is sent as the setting index in ApplyColorOption, so
        /// reordering or inserting names changes which view setting a colour drives; for example,
        /// Selection is currently 2 and Violations 9.
        /// </summary>
        public enum ColorOptionName
        {
            Background,
            FlexPart,
            Selection,
            UnderCursorHighlighting,
            PersistentHighlight,
            MeasureDistanceLine,
            GizmoXAxis,
            GizmoYAxis,
            GizmoZAxis,
            Violations,
            SectionPlaneX,
            SectionPlaneY,
            SectionPlaneZ
        }

        /// <summary>
        /// Template options with no owning configuration; the array order is positional for
        /// CopyFrom, so ColorOptions[i] takes the fields of entry i. The length of this array also
        /// fixes how many options each ColorConfiguration creates.
        /// </summary>
        public static ColorOption[] DefaultColorOptions { get; set; } =
        [
            new(null)
            {
                // ColorID1 is the key that GetColorOptionByLegacyID searches, used when loading
                // from files and the registry, so each entry keeps a distinct ColorID1 (7, 8, 9,
                // 11, 18, 17, 0 to 5 and 19 here).
                ColorOptionName = ColorOptionName.Selection,
                AllowDisable = false,
                Enabled = true,
                SingleColor = true,
                Color1 = 3050798,
                ColorID1 = 7,
                Name = "Selection",
            },
            new(null)
            {
                ColorOptionName = ColorOptionName.Violations,
                AllowDisable = false,
                Enabled = true,
                SingleColor = true,
                Color1 = 0xc0c0c0,
                ColorID1 = 8,
                Name = "Violation",
            },
            new(null)
            {
                ColorOptionName = ColorOptionName.Background,
                AllowDisable = false,
                Enabled = true,
                SingleColor = true,
                Color1 = 6908523,
                ColorID1 = 9,
                Name = "Workspace",
            },
            new(null)
            {
                ColorOptionName = ColorOptionName.MeasureDistanceLine,
                AllowDisable = false,
                Enabled = true,
                SingleColor = true,
                Color1 = 0x2CFDFD,
                ColorID1 = 11,
                Name = "Measure Distance",
            },
            new(null)
            {
                ColorOptionName = ColorOptionName.UnderCursorHighlighting,
                AllowDisable = false,
                Enabled = true,
                SingleColor = true,
                Color1 = 0xFF7F7F,
                ColorID1 = 18,
                Name = "Highlight Under Cursor",
            },
            new(null)
            {
                ColorOptionName = ColorOptionName.PersistentHighlight,
                AllowDisable = false,
                Enabled = true,
                SingleColor = true,
                Color1 = 0x0D7B5D,
                ColorID1 = 17,
                Name = "Persistent Highlight",
            },
            new(null)
            {
                ColorOptionName = ColorOptionName.GizmoXAxis,
                AllowDisable = false,
                Enabled = true,
                SingleColor = true,
                Color1 = 0x0000ff,
                ColorID1 = 0,
                Name = "Gizmo X-Axis",
            },
            new(null)
            {
                ColorOptionName = ColorOptionName.GizmoYAxis,
                AllowDisable = false,
                Enabled = true,
                SingleColor = true,
                Color1 = 0x00ff00,
                ColorID1 = 1,
                Name = "Gizmo Y-Axis",
            },
            new(null)
            {
                ColorOptionName = ColorOptionName.GizmoZAxis,
                AllowDisable = false,
                Enabled = true,
                SingleColor = true,
                Color1 = 0xff0000,
                ColorID1 = 2,
                Name = "Gizmo Z-Axis",
            },
            new(null)
            {
                ColorOptionName = ColorOptionName.SectionPlaneX,
                AllowDisable = false,
                Enabled = true,
                SingleColor = true,
                Color1 = 0x0000ff,
                ColorID1 = 3,
                Name = "Section Plane X",
            },
            new(null)
            {
                ColorOptionName = ColorOptionName.SectionPlaneY,
                AllowDisable = false,
                Enabled = true,
                SingleColor = true,
                Color1 = 0x00ff00,
                ColorID1 = 4,
                Name = "Section Plane Y",
            },
            new(null)
            {
                ColorOptionName = ColorOptionName.SectionPlaneZ,
                AllowDisable = false,
                Enabled = true,
                SingleColor = true,
                Color1 = 0xff0000,
                ColorID1 = 5,
                Name = "Section Plane Z",
            },
            new(null)
            {
                ColorOptionName = ColorOptionName.FlexPart,
                AllowDisable = false,
                Enabled = true,
                SingleColor = true,
                Color1 = 417716,
                ColorID1 = 19,
                Name = "Flex Part",
            },
        ];

        /// <summary>
        /// When this is null, ApplyColorOption returns at once, so a configuration without a view
        /// only stores values.
        /// </summary>
        private readonly DocumentViewInstance documentViewInstance;

        public ColorOption[] ColorOptions { get; set; }

        /// <summary>
        /// Every created option is bound to this configuration but left at zero values, with name
        /// Background, disabled and colour 0, until ResetToDefaults or CopyFrom fills it from a
        /// source array.
        /// </summary>
        public ColorConfiguration(DocumentViewInstance documentViewInstance)
        {
            this.documentViewInstance = documentViewInstance;
            ColorOptions = new ColorOption[DefaultColorOptions.Length];
            for (int i = 0; i < ColorOptions.Length; i++)
            {
                ColorOptions[i] = new ColorOption(this);
            }
        }

        /// <summary>
        /// Called by ColorOption.SetState_Color1 after the new colour is stored, so the command
        /// built below already carries it.
        /// </summary>
        public void OnColorChanged(ColorOption option)
        {
            ApplyColorOption(option);
        }

        public void ApplyColorOptions()
        {
            ApplyColorOptions(ColorOptions);
        }

        public void ApplyColorOptions(ColorOption[] colorOptions)
        {
            foreach (var colorOption in colorOptions)
            {
                ApplyColorOption(colorOption);
            }
        }

        /// <summary>
        /// Each call sends a command and marks the document modified, even when the value did not
        /// change; for this reason, loading options into a configuration with a view also flags the
        /// document as modified.
        /// </summary>
        public void ApplyColorOption(ColorOption option)
        {
            if (documentViewInstance == null)
            {
                return;
            }

            // The enum value acts as the target index, for example MeasureDistanceLine gives 5, so
            // the option's ColorOptionName must already be set before a colour change is applied.
            int index = (int)option.ColorOptionName;
            int active = option.Enabled ? 1 : 0;
            // The colour goes out as a decimal string of the unsigned value, for example 0x0000ff
            // becomes "255".
            string color = option.Color1.ToString();

            var cmd = new Command(
               Command.CommandType.Command_ApplyVisualSettings,
               index,
               active,
               color,
               null,
               null);
            documentViewInstance.ProcessCommand(cmd);

            documentViewInstance.Document.SetModified(true);
        }

        /// <summary>
        /// Copies by position, so the source must not be longer than ColorOptions or the indexer
        /// throws. Each ColorOption.CopyFrom passes through SetState_Color1, so every copied option
        /// is also pushed to the view.
        /// </summary>
        public void CopyFrom(ColorOption[] other)
        {
            for (int i = 0; i < other.Length; i++)
            {
                ColorOptions[i].CopyFrom(other[i]);
            }
        }

        /// <summary>
        /// Maps each option to a legacy colour ID with ToLegacyColorID and takes the colour only
        /// when that ID is known and present in the dictionary; other options keep their colour.
        /// The int value is reinterpreted as uint, and the setter applies it to the view.
        /// </summary>
        public void CopyFromLegacy(Dictionary<MBAColorID, int> legacyColors)
        {
            foreach (var option in ColorOptions)
            {
                var colorIndex = option.ColorOptionName.ToLegacyColorID();
                if (colorIndex != MBAColorID.clidUnknown
                    && legacyColors.TryGetValue(colorIndex, out int value))
                {
                    ((IMBA_ColorOption)option).SetState_Color1((uint)value);
                }
            }
        }

        public void ResetToDefaults()
        {
            CopyFrom(DefaultColorOptions);
        }

        /// <summary>
        /// The index is not checked; it must be between 0 and GetColorOptionsCount() - 1.
        /// </summary>
        public IMBA_ColorOption GetColorOption(int index)
        {
            return ColorOptions[index];
        }

        public int GetColorOptionsCount()
        {
            return ColorOptions.Length;
        }

        /// <summary>
        /// Returns the first option whose ColorID1 equals the given ID, or null when none matches;
        /// the file and registry loaders use this to match entries by ID instead of by position.
        /// </summary>
        public IMBA_ColorOption? GetColorOptionByLegacyID(int legacyID)
        {
            return System.Array.Find(ColorOptions, colorOption => colorOption.ColorID1 == legacyID);
        }
    }

    /// <summary>
    /// One colour setting exposed through IMBA_ColorOption; only a change of Color1 is reported
    /// back to the owning configuration.
    /// </summary>
    public class ColorOption : IMBA_ColorOption
    {
        /// <summary>
        /// Owner that receives OnColorChanged; the static defaults pass null here.
        /// </summary>
        private readonly ColorConfiguration colorConfiguration;

        public ColorConfiguration.ColorOptionName ColorOptionName { get; set; }
        public bool AllowDisable { get; set; }
        public bool Enabled { get; set; }
        public bool SingleColor { get; set; }
        public uint Color1 { get; set; }
        public uint Color2 { get; set; }
        public int ColorID1 { get; set; }
        public int ColorID2 { get; set; }
        public string? Name { get; set; }

        public ColorOption(ColorConfiguration colorConfiguration)
        {
            this.colorConfiguration = colorConfiguration;
        }

        /// <summary>
        /// Name and Enabled are assigned before SetState_Color1 because that setter triggers
        /// ApplyColorOption, which reads both, so the command carries the copied index and state.
        /// ColorID1, ColorID2 and Name are copied after that call.
        /// </summary>
        public void CopyFrom(ColorOption other)
        {
            ColorOptionName = other.ColorOptionName;
            AllowDisable = other.AllowDisable;
            ((IMBA_ColorOption)this).SetState_Enabled(other.Enabled);
            SingleColor = other.SingleColor;
            ((IMBA_ColorOption)this).SetState_Color1(other.Color1);
            ((IMBA_ColorOption)this).SetState_Color2(other.Color2);
            ColorID1 = other.ColorID1;
            ColorID2 = other.ColorID2;
            Name = other.Name;
        }

        // IMBA_ColorOption interface implementations:

        bool IMBA_ColorOption.GetState_AllowDisable()
        {
            return AllowDisable;
        }

        uint IMBA_ColorOption.GetState_Color1()
        {
            return Color1;
        }

        uint IMBA_ColorOption.GetState_Color2()
        {
            return Color2;
        }

        int IMBA_ColorOption.GetState_ColorID1()
        {
            return ColorID1;
        }

        int IMBA_ColorOption.GetState_ColorID2()
        {
            return ColorID2;
        }

        bool IMBA_ColorOption.GetState_Enabled()
        {
            return Enabled;
        }

        string? IMBA_ColorOption.GetState_Name()
        {
            return Name;
        }

        bool IMBA_ColorOption.GetState_SingleColor()
        {
            return SingleColor;
        }

        /// <summary>
        /// Stores the value, then notifies the owner, which sends the colour command and marks the
        /// document modified.
        /// </summary>
        void IMBA_ColorOption.SetState_Color1(uint argValue)
        {
            Color1 = argValue;
            colorConfiguration.OnColorChanged(this);
        }

        /// <summary>
        /// Unlike Color1, this change is not reported to the owner, so it is not sent to the view
        /// here.
        /// </summary>
        void IMBA_ColorOption.SetState_Color2(uint argValue)
        {
            Color2 = argValue;
        }

        /// <summary>
        /// No notification: a new Enabled state reaches the view only with the next Color1 change
        /// or an ApplyColorOptions call.
        /// </summary>
        void IMBA_ColorOption.SetState_Enabled(bool argValue)
        {
            Enabled = argValue;
        }
    }

    /// <summary>
    /// Settings of a single section plane; each interface setter asks the owning
    /// SectionViewConfiguration to push the whole state again.
    /// </summary>
    public class SectionViewPlaneOptions : IMBA_SectionViewPlaneOptions
    {
        const string PlaneEnabledName = "PlaneEnabled";
        const string PlaneFlippedName = "PlaneFlipped";

        /// <summary>
        /// The defaults pass null here, which is why they set properties through the object
        /// initializer and not the setters.
        /// </summary>
        SectionViewConfiguration sectionViewConfiguration;

        public bool CanDisable { get; set; }
        public bool Enabled { get; set; }
        public string Name { get; set; }
        public bool Flipped { get; set; }

        public SectionViewPlaneOptions(SectionViewConfiguration sectionViewConfiguration)
        {
            this.sectionViewConfiguration = sectionViewConfiguration;
        }

        /// <summary>
        /// Goes through the three setters, so each one calls ApplyChanges; inside
        /// SectionViewConfiguration.CopyFrom these calls do nothing because the suppression counter
        /// is raised.
        /// </summary>
        public void CopyFrom(SectionViewPlaneOptions other)
        {
            CanDisable = other.CanDisable;
            ((IMBA_SectionViewPlaneOptions)this).SetState_Enabled(other.Enabled);
            ((IMBA_SectionViewPlaneOptions)this).SetState_Name(other.Name);
            ((IMBA_SectionViewPlaneOptions)this).SetState_Flipped(other.Flipped);
        }

        // IMBA_SectionViewPlaneOptions interface implementations:
        bool IMBA_SectionViewPlaneOptions.GetState_CanDisable()
        {
            return CanDisable;
        }

        bool IMBA_SectionViewPlaneOptions.GetState_Enabled()
        {
            return Enabled;
        }

        string IMBA_SectionViewPlaneOptions.GetState_Name()
        {
            return Name;
        }

        void IMBA_SectionViewPlaneOptions.SetState_Enabled(bool argValue)
        {
            Enabled = argValue;
            sectionViewConfiguration.ApplyChanges();
        }

        void IMBA_SectionViewPlaneOptions.SetState_Name(string argValue)
        {
            Name = argValue;
            sectionViewConfiguration.ApplyChanges();
        }

        bool IMBA_SectionViewPlaneOptions.GetState_Flipped()
        {
            return Flipped;
        }

        void IMBA_SectionViewPlaneOptions.SetState_Flipped(bool argValue)
        {
            Flipped = argValue;
            sectionViewConfiguration.ApplyChanges();
        }

        /// <summary>
        /// Keys are the base name plus the suffix given by the owner, for example plane 1 is
        /// written as PlaneEnabled1 and PlaneFlipped1 in the given section.
        /// </summary>
        public void WriteOptions(IOptionsWriter options, string sectionName, string suffix)
        {
            options.WriteBoolean(sectionName, PlaneEnabledName + suffix, Enabled);
            options.WriteBoolean(sectionName, PlaneFlippedName + suffix, Flipped);
        }

        /// <summary>
        /// Missing keys keep the current values because they are passed as read defaults. The
        /// properties are set directly, so no ApplyChanges runs; the owner calls it once after
        /// reading all planes.
        /// </summary>
        public void ReadOptions(IOptionsReader options, string sectionName, string suffix)
        {
            Enabled = options.ReadBoolean(sectionName, PlaneEnabledName + suffix, Enabled);
            Flipped = options.ReadBoolean(sectionName, PlaneFlippedName + suffix, Flipped);
        }
    }

    /// <summary>
    /// Holds the section-view state, the cutout flip flag, a location and one options object per
    /// plane, and forwards them together to the view's ObjectsCutter; a counter suppresses that
    /// forwarding while several values change at once.
    /// </summary>
    public class SectionViewConfiguration : IMBA_SectionViewConfiguration
    {
        const string OptionsSection = "SectionViewConfiguration";
        const string OptionsSectionViewState = "SectionViewState";
        const string OptionsFlipCutoutZone = "FlipCutoutZone";
        const string PlaneLocationXName = "PlaneLocationX";
        const string PlaneLocationYName = "PlaneLocationY";
        const string PlaneLocationZName = "PlaneLocationZ";

        /// <summary>
        /// Three template planes; the count decides how many planes each configuration creates, and
        /// ApplyChanges uses indices 0, 1 and 2.
        /// </summary>
        public static SectionViewPlaneOptions[] DefaultSectionViewPlaneOptions { get; } = new[]
        {
            new SectionViewPlaneOptions(null)
            {
                CanDisable = true,
                Enabled = true,
                Name = "Plane X",
                Flipped = false,
            },
            new SectionViewPlaneOptions(null)
            {
                CanDisable = true,
                Enabled = true,
                Name = "Plane Y",
                Flipped = false,
            },
            new SectionViewPlaneOptions(null)
            {
                CanDisable = true,
                Enabled = true,
                Name = "Plane Z",
                Flipped = false,
            },
        };

        public static TMBASectionViewState DefaultSectionViewState { get; } = TMBASectionViewState.svOn;
        public static bool DefaultFlipCutoutZone { get; } = false;

        /// <summary>
        /// Nesting counter: while it is above zero, ApplyChanges returns without doing anything.
        /// Each increment is paired with a decrement in the same method.
        /// </summary>
        private int callbackSuppressing = 0;
        private readonly DocumentViewInstance documentViewInstance;
        public TMBASectionViewState SectionViewState { get; set; }
        public bool FlipCutoutZone { get; set; }
        public SectionViewPlaneOptions[] SectionViewPlaneOptions { get; set; }
        public Vector3 Location { get; set; }

        /// <summary>
        /// Trace: the counter goes to 1, ResetToDefaults enters CopyFrom, which raises it to 2 and
        /// lowers it to 1, so CopyFrom's own ApplyChanges still returns early. Back here the
        /// counter drops to 0, so construction never calls the ObjectsCutter.
        /// </summary>
        public SectionViewConfiguration(DocumentViewInstance documentViewInstance)
        {
            callbackSuppressing++;
            this.documentViewInstance = documentViewInstance;
            SectionViewPlaneOptions = new SectionViewPlaneOptions[DefaultSectionViewPlaneOptions.Length];
            for (int i = 0; i < SectionViewPlaneOptions.Length; i++)
            {
                SectionViewPlaneOptions[i] = new SectionViewPlaneOptions(this);
            }
            ResetToDefaults();
            callbackSuppressing--;
        }

        /// <summary>
        /// Both state setters skip unchanged values, and plane setters run under suppression, so
        /// the view gets at most one ApplyChanges at the end. Location is neither copied nor reset
        /// here.
        /// </summary>
        public void CopyFrom(SectionViewPlaneOptions[] options, bool flipCutoutZone, TMBASectionViewState sectionViewState)
        {
            callbackSuppressing++;
            ((IMBA_SectionViewConfiguration)this).SetState_SectionViewState(sectionViewState);
            ((IMBA_SectionViewConfiguration)this).SetState_FlipCutoutZone(flipCutoutZone);
            // Copies by position; the source must not hold more planes than this configuration or
            // the indexer throws.
            for (int i = 0; i < options.Length; i++)
            {
                SectionViewPlaneOptions[i].CopyFrom(options[i]);
            }
            // The counter must be lowered before ApplyChanges, or that call would return early and
            // the view would miss the copied values.
            callbackSuppressing--;
            ApplyChanges();
        }

        public void CopyFrom(SectionViewConfiguration other)
        {
            CopyFrom(other.SectionViewPlaneOptions, other.FlipCutoutZone, other.SectionViewState);
        }

        public void ResetToDefaults()
        {
            CopyFrom(DefaultSectionViewPlaneOptions, DefaultFlipCutoutZone, DefaultSectionViewState);
        }

        // IMBA_SectionViewConfiguration interface implementations:

        bool IMBA_SectionViewConfiguration.GetState_FlipCutoutZone()
        {
            return FlipCutoutZone;
        }

        IMBA_SectionViewPlaneOptions IMBA_SectionViewConfiguration.GetState_Plane(int argIndex)
        {
            return SectionViewPlaneOptions[argIndex];
        }

        int IMBA_SectionViewConfiguration.GetState_PlaneCount()
        {
            return SectionViewPlaneOptions.Length;
        }

        /// <summary>
        /// Returns early when the value does not change, so repeated sets do not resend the
        /// settings.
        /// </summary>
        void IMBA_SectionViewConfiguration.SetState_FlipCutoutZone(bool argValue)
        {
            if (FlipCutoutZone == argValue)
            {
                return;
            }

            FlipCutoutZone = argValue;
            ApplyChanges();
        }

        /// <summary>
        /// Sends all three planes, the flip flag, the view state and the location string in one
        /// call; it does nothing while suppressed or without a view.
        /// </summary>
        public void ApplyChanges()
        {
            if (callbackSuppressing != 0)
            {
                return;
            }

            if (documentViewInstance == null)
            {
                return;
            }

            documentViewInstance.ObjectsCutter.SetSettings(
                SectionViewPlaneOptions[0],
                SectionViewPlaneOptions[1],
                SectionViewPlaneOptions[2],
                FlipCutoutZone,
                SectionViewState,
                GetCutPlaneState()
            );
        }

        TMBASectionViewState IMBA_SectionViewConfiguration.GetState_SectionViewState()
        {
            return SectionViewState;
        }

        void IMBA_SectionViewConfiguration.SetState_SectionViewState(TMBASectionViewState argState)
        {
            if (SectionViewState == argState)
            {
                return;
            }

            SectionViewState = argState;
            ApplyChanges();
        }

        /// <summary>
        /// Writes into the SectionViewConfiguration section; the view state is stored as an
        /// integer, the location as three doubles, and each plane uses its index as key suffix.
        /// </summary>
        public void WriteOptions(IOptionsWriter options)
        {
            options.WriteInteger(OptionsSection, OptionsSectionViewState, (int)SectionViewState);
            options.WriteBoolean(OptionsSection, OptionsFlipCutoutZone, FlipCutoutZone);
            options.WriteDouble(OptionsSection, PlaneLocationXName, Location.X);
            options.WriteDouble(OptionsSection, PlaneLocationYName, Location.Y);
            options.WriteDouble(OptionsSection, PlaneLocationZName, Location.Z);

            for (int i = 0; i < SectionViewPlaneOptions.Length; i++)
            {
                SectionViewPlaneOptions[i].WriteOptions(options, OptionsSection, i.ToString());
            }
        }

        /// <summary>
        /// Missing keys fall back to the current values; after all values are read, one
        /// ApplyChanges pushes them to the view.
        /// </summary>
        public void ReadOptions(IOptionsReader options)
        {
            int sectionViewState = options.ReadInteger(OptionsSection, OptionsSectionViewState, (int)SectionViewState);
            // A stored integer that is not a member of TMBASectionViewState is ignored, and the
            // current state is kept.
            if (System.Enum.IsDefined(typeof(TMBASectionViewState), (TMBASectionViewState)sectionViewState))
            {
                SectionViewState = (TMBASectionViewState)sectionViewState;
            }
            FlipCutoutZone = options.ReadBoolean(OptionsSection, OptionsFlipCutoutZone, FlipCutoutZone);
            double X = options.ReadDouble(OptionsSection, PlaneLocationXName, Location.X);
            double Y = options.ReadDouble(OptionsSection, PlaneLocationYName, Location.Y);
            double Z = options.ReadDouble(OptionsSection, PlaneLocationZName, Location.Z);
            // Values read as doubles are narrowed to float for the Vector3, so precision beyond
            // float is lost.
            Location = new Vector3((float)X, (float)Y, (float)Z);

            for (int i = 0; i < SectionViewPlaneOptions.Length; i++)
            {
                SectionViewPlaneOptions[i].ReadOptions(options, OptionsSection, i.ToString());
            }

            ApplyChanges();
        }

        /// <summary>
        /// Joins the location components with semicolons, for example (1.5, 0, -2) gives
        /// "1.5;0;-2"; the numbers use the current culture's formatting.
        /// </summary>
        public string GetCutPlaneState()
        {
            return $"{Location.X};{Location.Y};{Location.Z}";
        }
    }

    /// <summary>
    /// Stores the projection type and forwards every set to the view; the null-conditional call
    /// lets the static default exist without a view.
    /// </summary>
    public class View3DOptions : IMBA_View3DOptions
    {
        public static View3DOptions DefaultView3DOptions { get; } = new(null)
        {
            ProjectionType = TMBAProjectionType.ptOrthographic,
        };

        private readonly DocumentViewInstance documentViewInstance;

        public TMBAProjectionType ProjectionType { get; set; }

        public View3DOptions(DocumentViewInstance documentViewInstance)
        {
            this.documentViewInstance = documentViewInstance;
        }

        public void CopyFrom(View3DOptions other)
        {
            ((IMBA_View3DOptions)this).SetState_ProjectionType(other.ProjectionType);
        }

        public void ResetToDefaults()
        {
            CopyFrom(DefaultView3DOptions);
        }

        // IMBA_View3DOptions interface implementations:

        TMBAProjectionType IMBA_View3DOptions.GetState_ProjectionType()
        {
            return ProjectionType;
        }

        /// <summary>
        /// Forwards the value even when it equals the current one.
        /// </summary>
        void IMBA_View3DOptions.SetState_ProjectionType(TMBAProjectionType argValue)
        {
            ProjectionType = argValue;
            documentViewInstance?.SetProjectionType(ProjectionType);
        }
    }

    /// <summary>
    /// Groups the colour, section and 3D settings of one view and serves them through
    /// IMBA_ViewConfiguration. As IOptionsFormDataManager, it saves and loads them to an ini file
    /// in the export-preferences folder and imports colours from a previous version's registry key.
    /// </summary>
    public class ViewConfiguration : IMBA_ViewConfiguration, IOptionsFormDataManager
    {
        /// <summary>
        /// File name that LoadSettingsFromFiles searches for in a given file list and that
        /// GetIniFileName joins with the preferences folder.
        /// </summary>
        static string preferencesFileNameViewConfiguration = "MBA_ViewConfiguration.ini";

        static string optionsSectionName = "MBAViewConfiguration";
        static string optionNameSSAO = "SSAO";
        static string optionNameProjection = "Projection";
        static string optionNameColorCount = "ColorCount";
        static string optionNameColorEnabled = "ColorEnabled"; //Suffix for colors
        static string optionNameColorIsSingle = "ColorIsSingle"; //Suffix for colors
        static string optionNameColorID1 = "ColorID1"; //Suffix for colors
        static string optionNameColorID2 = "ColorID2"; //Suffix for colors
        static string optionNameColor1 = "Color1"; //Suffix for colors
        static string optionNameColor2 = "Color2"; //Suffix for colors

        private readonly DocumentViewInstance documentViewInstance;

        /// <summary>
        /// Skipped by Newtonsoft.Json, so JSON serialization of this object includes colours and 3D
        /// options but not section settings.
        /// </summary>
        [JsonIgnore]
        public SectionViewConfiguration SectionViewConfiguration { get; set; }
        public ColorConfiguration ColorConfiguration { get; set; }
        public View3DOptions View3DOptions { get; set; }

        /// <summary>
        /// All three parts get the same view instance. Only the section part resets itself to
        /// defaults on construction; colours stay at zero values until copied or reset.
        /// </summary>
        public ViewConfiguration(DocumentViewInstance documentViewInstance)
        {
            this.documentViewInstance = documentViewInstance;
            SectionViewConfiguration = new(documentViewInstance);
            ColorConfiguration = new(documentViewInstance);
            View3DOptions = new(documentViewInstance);
        }

        /// <summary>
        /// Each part copies through its own setters, so the view receives every copied value.
        /// </summary>
        public void CopyFrom(ViewConfiguration other)
        {
            SectionViewConfiguration.CopyFrom(other.SectionViewConfiguration);
            ColorConfiguration.CopyFrom(other.ColorConfiguration.ColorOptions);
            View3DOptions.CopyFrom(other.View3DOptions);
        }

        // IMBA_ViewConfiguration interface implementations:

        void IMBA_ViewConfiguration.Assign(IMBA_ViewConfiguration? argSourceConfiguration)
        {
        }

        IMBA_ColorOption IMBA_ViewConfiguration.GetState_ColorOption(int argIndex)
        {
            return ColorConfiguration.GetColorOption(argIndex);
        }

        int IMBA_ViewConfiguration.GetState_ColorOptionCount()
        {
            return ColorConfiguration.GetColorOptionsCount();
        }

        IOptionsFormDataManager IMBA_ViewConfiguration.GetState_OptionsFormDataManager()
        {
            return this;
        }

        IMBA_SectionViewConfiguration IMBA_ViewConfiguration.GetState_SectionViewConfiguration()
        {
            return SectionViewConfiguration;
        }

        IMBA_View3DOptions IMBA_ViewConfiguration.GetState_View3DOptions()
        {
            return View3DOptions;
        }

        /// <summary>
        /// Each part's reset goes through its setters, so the defaults are also applied to the
        /// view.
        /// </summary>
        void IMBA_ViewConfiguration.ResetToDefaults()
        {
            SectionViewConfiguration.ResetToDefaults();
            ColorConfiguration.ResetToDefaults();
            View3DOptions.ResetToDefaults();
        }

        // IOptionsFormDataManager interface implementations:

        void IOptionsFormDataManager.SaveSettingsToFiles(IStrings argSettingsFiles)
        {
            // Writes colours and projection but no section settings, because includeSection is
            // false. The file path is added to the list only if the file exists after writing.
            string viewConfigurationFileName = GetIniFileName();

            IOptionsWriter fileName_OptionsWriter = GlobalVars.Client.GetOptionsManager().GetOptionsWriter_ForIniFile(viewConfigurationFileName);
            if (fileName_OptionsWriter != null)
            {
                WriteOptions(fileName_OptionsWriter, false);
                fileName_OptionsWriter.Flush();
            }
            if (argSettingsFiles != null)
            {
                if (File.Exists(viewConfigurationFileName))
                {
                    argSettingsFiles.Add(viewConfigurationFileName);
                }
            }
        }

        /// <summary>
        /// With a file list, only an entry whose file name matches the preferences file name is
        /// used; without a list, the default ini path is used.
        /// </summary>
        void IOptionsFormDataManager.LoadSettingsFromFiles(IStrings? argSettingsFiles, string argDocumentsInstallPath)
        {
            string viewConfigurationFilePath = string.Empty;

            if (argSettingsFiles != null)
            {
                for (int i = 0; i < argSettingsFiles.GetCount(); i++)
                {
                    string filePath = argSettingsFiles.GetItem(i);
                    string fileName = Path.GetFileName(filePath);

                    if (fileName.SameText(preferencesFileNameViewConfiguration))
                    {
                        viewConfigurationFilePath = filePath;
                        break;
                    }
                }
            }
            else
            {
                viewConfigurationFilePath = GetIniFileName();
            }
            // If no list entry matched, the path stays empty and File.Exists reports false, so
            // nothing is read.
            if (File.Exists(viewConfigurationFilePath))
            {
                IOptionsReader fileName_OptionsReader = GlobalVars.Client.GetOptionsManager().GetOptionsReader_FromIniFile(viewConfigurationFilePath);
                if (fileName_OptionsReader != null)
                {
                    ReadOptions(fileName_OptionsReader, false);
                }
            }
        }

        /// <summary>
        /// Imports colours and projection from the registry key of an earlier version; it returns
        /// quietly when the key name or the key itself is missing.
        /// </summary>
        void IOptionsFormDataManager.LoadSettingsFromPreviousVersion(int argPreviousVersionIndex)
        {
            string sSubKeyNamePrevVersion = DXP.GlobalVars.Client.GetClientAPI().GetPrevSettings_SpecialKey_SoftwareMelnotroAppDXP(argPreviousVersionIndex);
            if (string.IsNullOrEmpty(sSubKeyNamePrevVersion))
            {
                return;
            }
            sSubKeyNamePrevVersion += "\\Preferences\\MultiBoardAssembly\\MBAViewConfiguration";

            using (RegistryKey subKeyPrefPrevVersion = Registry.CurrentUser.OpenSubKey(sSubKeyNamePrevVersion))
            {
                if (subKeyPrefPrevVersion == null)
                {
                    return;
                }

                // The count is cast straight to int, so it must be stored as a DWORD; when it is
                // absent, the default 0 skips the loop.
                int value_ColorCount = (int)subKeyPrefPrevVersion.GetValue(optionNameColorCount, 0);
                for (int i = 0; i < value_ColorCount; i++)
                {
                    string iSuffix = "_" + i;
                    object? value_ColorID1 = subKeyPrefPrevVersion.GetValue(optionNameColorID1 + iSuffix);
                    if (value_ColorID1 == null)
                    {
                        // A missing ID stops the whole import, so later colours and the projection
                        // are not read.
                        return;
                    }

                    // Entries are matched by ColorID1, not by position; an unknown ID is skipped
                    // and the loop continues.
                    IMBA_ColorOption? colorOption = ColorConfiguration.GetColorOptionByLegacyID((int)value_ColorID1);
                    if (colorOption != null)
                    {
                        object? value_Color1 = subKeyPrefPrevVersion.GetValue(optionNameColor1 + iSuffix);
                        if (value_Color1 == null)
                        {
                            return;
                        }

                        // The DWORD comes back as an int and is reinterpreted as uint, so a
                        // negative stored value yields a large colour value; the setter also
                        // pushes it to the view.
                        colorOption.SetState_Color1((uint)(int)value_Color1);

                        // The projection is read only after a matched colour, once for each match,
                        // so with no matching colour it is never applied.
                        object? value_Projection = subKeyPrefPrevVersion.GetValue(optionNameProjection);
                        if (value_Projection != null)
                        {
                            ((IMBA_View3DOptions)View3DOptions).SetState_ProjectionType((TMBAProjectionType)(int)(byte)(int)value_Projection);
                        }
                    }
                }
            }
        }

        void IOptionsFormDataManager.LoadSettingsFromPreR10DXPPrefs(string argRegistryPath, string argExtractedPath)
        {
        }


        // Options files methods:

        string GetIniFileName()
        {
            // The preferences ini path is the client's export-preferences folder joined with the
            // fixed file name.
            return Path.Combine(GlobalVars.Client.GetClientAPI().SpecialFolder_ExportPreferences(),
                                preferencesFileNameViewConfiguration);
        }

        /// <summary>
        /// Keys get an underscore and index suffix, for example Color1_0 for the first option. The
        /// second ID and colour are written only for options that are not single-colour, and
        /// section settings only when includeSection is true.
        /// </summary>
        public void WriteOptions(IOptionsWriter optionsWriter, bool includeSection = false)
        {
            // Always written as true; ReadOptions checks that this key exists before reading
            // anything.
            optionsWriter.WriteBoolean(optionsSectionName, optionNameSSAO, true);

            int colorCount = ColorConfiguration.ColorOptions.Length;
            optionsWriter.WriteInteger(optionsSectionName, optionNameColorCount, colorCount);
            for (int i = 0; i < colorCount; i++)
            {
                ColorOption colorOption = ColorConfiguration.ColorOptions[i];
                string suffix = "_" + i;
                optionsWriter.WriteBoolean(optionsSectionName, optionNameColorEnabled + suffix, colorOption.Enabled);
                optionsWriter.WriteBoolean(optionsSectionName, optionNameColorIsSingle + suffix, colorOption.SingleColor);
                optionsWriter.WriteInteger(optionsSectionName, optionNameColorID1 + suffix, colorOption.ColorID1);
                if (!colorOption.SingleColor)
                {
                    optionsWriter.WriteInteger(optionsSectionName, optionNameColorID2 + suffix, colorOption.ColorID2);
                }
                // Stored as an int, so uint colours above int.MaxValue are written as negative
                // numbers; ReadOptions casts back to uint, which restores the same bits.
                optionsWriter.WriteInteger(optionsSectionName, optionNameColor1 + suffix, (int)colorOption.Color1);
                if (!colorOption.SingleColor)
                {
                    optionsWriter.WriteInteger(optionsSectionName, optionNameColor2 + suffix, (int)colorOption.Color2);
                }
            }

            optionsWriter.WriteInteger(optionsSectionName, optionNameProjection, (int)View3DOptions.ProjectionType);

            if (includeSection)
            {
                SectionViewConfiguration.WriteOptions(optionsWriter);
            }
        }

        /// <summary>
        /// Any missing required key ends the read, leaving the remaining colours, the projection
        /// and the section settings unchanged.
        /// </summary>
        public void ReadOptions(IOptionsReader optionsReader, bool includeSection = false)
        {
            if (!optionsReader.ValueExists(optionsSectionName, optionNameSSAO))
            {
                return;
            }
            bool ssao = optionsReader.ReadBoolean(optionsSectionName, optionNameSSAO, true);

            if (!optionsReader.ValueExists(optionsSectionName, optionNameColorCount))
            {
                return;
            }
            // Entries are looked up by their ColorID1 value through GetColorOptionByLegacyID, so
            // their order in the file does not need to match ColorOptions.
            int colorCount = optionsReader.ReadInteger(optionsSectionName, optionNameColorCount, 0);
            for (int i = 0; i < colorCount; i++)
            {
                string iSuffix = "_" + i;
                if (!optionsReader.ValueExists(optionsSectionName, optionNameColorID1 + iSuffix))
                {
                    return;
                }
                int colorID1 = optionsReader.ReadInteger(optionsSectionName, optionNameColorID1 + iSuffix, 0);

                IMBA_ColorOption? colorOption = ColorConfiguration.GetColorOptionByLegacyID(colorID1);
                if (colorOption != null)
                {
                    if (!optionsReader.ValueExists(optionsSectionName, optionNameColor1 + iSuffix))
                    {
                        return;
                    }
                    // Only Color1 is restored; the Enabled and SingleColor keys written by
                    // WriteOptions are not read here. The setter sends the colour to the view and
                    // marks the document modified.
                    colorOption.SetState_Color1((uint)optionsReader.ReadInteger(optionsSectionName, optionNameColor1 + iSuffix, 0));
                }
            }

            // A missing key gives 0, and the byte cast keeps only the low 8 bits, for example 257
            // becomes 1.
            int projection = optionsReader.ReadInteger(optionsSectionName, optionNameProjection, 0);
            ((IMBA_View3DOptions)View3DOptions).SetState_ProjectionType((TMBAProjectionType)(byte)projection);

            // Section settings are read only when asked for; LoadSettingsFromFiles passes false.
            if (includeSection)
            {
                SectionViewConfiguration.ReadOptions(optionsReader);
            }
        }
    }
}
