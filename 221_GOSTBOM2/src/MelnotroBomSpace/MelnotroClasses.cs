/*
 * Builds BOM rows from the focused project's data. Each Component turns a schematic component, a
 * variant's component variation or a BOM component into a string array indexed like
 * XMLConstants.tags_attributes. The array starts as a copy of the column names, so a slot that
 * still holds its own name means unset, and PostInitialization blanks such slots. DefaultVariant
 * keeps the base rows and collects the UniqueIDs that have no "@" suffix. VariableVariant builds
 * one row per such ID for a project variant, preferring a row whose ID carries "@" plus the
 * variant name, and sets Fitted from that variant's not-fitted variations. ActiveProject reads the
 * focused workspace project with its path, focused document and parameters.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using System.Windows.Forms;
using DevExpress.Xpf.Grid;
using Microsoft.Win32;
using DXP;
using Melnotro.SDK.Interfaces;
using System.Text.RegularExpressions;
using System.Linq.Expressions;
using System.Xaml;
using ConstantSpace;

namespace MelnotroBomSpace
{
    /// <summary>
  /// Параметр из списка в конфигурациях
  /// </summary>
    public class Parameter
    {
        /// <summary>
        /// Name is read from the XML Key attribute and Value from Separator.
        /// GetVariablesByBomComponent looks up the BOM parameter called Name and appends Value
        /// after that parameter's value when the value is non-empty.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("Key")]
        public string? Name { get; set; }
        [System.Xml.Serialization.XmlAttribute("Separator")]
        public string? Value { get; set; }
    }

    /// <summary>
    /// Константы из конфигурационного файла
    /// </summary>
    internal class MelnotroConstants
    {
        /// <summary>
        /// GetVariablesByBomComponent reads this when it fills a Part Number column. An empty array
        /// makes the Comment parameter the Part Number; otherwise the listed parameters are joined
        /// in array order. It must be assigned before a Component is built from an IBomComponent
        /// whose row has that column, since its Length is read there.
        /// </summary>
        public static Parameter[] bom_parameters;
        public MelnotroConstants() { }
        public static int[] ReadersComponentKind = new int[] { 6, 0 };
    }

    /// <summary>
    /// Вариант по умолчанию
    /// </summary>
    internal class DefaultVariant : SpisokSpace.Spisok
    {
        /// <summary>
        /// UIDs holds the base UniqueIDs in row order, computed once in the constructor, so rows
        /// added to elements later are not reflected in it.
        /// </summary>
        public string[] UIDs { get { return uniqu_id; } }
        private string[] uniqu_id;
        public List<string[]> Documents { get { return documents; } }
        private List<string[]> documents = new List<string[]>();

        /// <summary>
        /// Returns the UniqueID of each row whose ID contains no "@", in list order. Rows whose ID
        /// carries an "@" suffix belong to a variant and are skipped. The column index is looked up
        /// by name in tags_attributes.
        /// </summary>
        private string[] GetUIGes()
        {
            List<string> UIDs = new List<string>();
            foreach (string[] item in this.elements)
            {
                if (item[Array.IndexOf<string>(ConstantSpace.XMLConstants.tags_attributes, "UniqueID")].IndexOf("@") == -1)
                {
                    UIDs.Add(item[Array.IndexOf<string>(ConstantSpace.XMLConstants.tags_attributes, "UniqueID")]);
                }
            }
            return UIDs.ToArray();
        }

        public DefaultVariant(string name, List<string[]> elements) : base(name, elements)
        {
            uniqu_id = GetUIGes();
        }
    }

    /// <summary>
    /// Вариант из IProjectVariant
    /// </summary>
    internal class VariableVariant : SpisokSpace.Spisok
    {
        /// <summary>
        /// ipv supplies the variations. components holds one Component row per variation;
        /// get_variable_components fills it and get_all_components reads it to decide Fitted.
        /// </summary>
        EDP.IProjectVariant ipv;
        DefaultVariant default_variant;
        List<string[]> components = new List<string[]>();

        /// <summary>
        /// Stored as given to the constructor and only returned through Properties.
        /// </summary>
        public string[,] Properties { get { return properties; } } string[,] properties;

        /// <summary>
        /// Rebuilds components from scratch, one row for each variation index from 0 to
        /// DM_VariationCount()-1, each made through the Component(IComponentVariation) constructor.
        /// </summary>
        void get_variable_components()
        {
            components = new List<string[]>();
            EDP.IComponentVariation cv = null;
            for (int i = 0; i < ipv.DM_VariationCount(); i++)
            {
                cv = EDP.IProjectVariantHelper.DM_Variations(ipv, i);
                components.Add(new Component(cv).Values);
            }
        }

        /// <summary>
        /// Produces one row per base UniqueID of the default variant, in UIDs order. For uid "U1"
        /// and variant "V2", a row with UniqueID "U1@V2" is taken if present, otherwise the base
        /// row "U1". The fallback finds at least the row the uid was collected from, as long as
        /// default_variant.elements is unchanged. Only the first match is used.
        /// </summary>
        void get_all_components()
        {
            this.elements = new List<string[]>();
            List<string[]> search_result = null;
            foreach (string uid in default_variant.UIDs)
            {
                string full_uid = uid + "@" + Name;
                search_result = default_variant.elements.FindAll(item =>
                    item[Array.IndexOf<string>(ConstantSpace.XMLConstants.tags_attributes, "UniqueID")].Equals(full_uid));
                if (search_result.Count == 0)
                    search_result = default_variant.elements.FindAll(item =>
                    item[Array.IndexOf<string>(ConstantSpace.XMLConstants.tags_attributes, "UniqueID")].Equals(uid));

                // Cloned before Fitted is set, so the default variant's shared row is left as it is and
                // later variants do not overwrite this variant's Fitted value.
                search_result[0] = (string[])search_result[0].Clone();
                // Fitted becomes "0" when any variation row is marked not fitted and its UniqueID
                // contains uid as a substring, otherwise "1", whatever the source row held. This
                // is a substring test, not an equality test.
                if (components.FindAll(item =>
                    item[Array.IndexOf<string>(ConstantSpace.XMLConstants.tags_attributes, "Fitted")].Equals("0") &&
                    (item[Array.IndexOf<string>(ConstantSpace.XMLConstants.tags_attributes, "UniqueID")].IndexOf(uid) != -1)).Count != 0)
                    search_result[0][Array.IndexOf<string>(ConstantSpace.XMLConstants.tags_attributes, "Fitted")] = "0";
                else
                    search_result[0][Array.IndexOf<string>(ConstantSpace.XMLConstants.tags_attributes, "Fitted")] = "1";
                this.elements.Add(search_result[0]);
            }
        }

        public void AddComponents(List<string[]> elements)
        {
            this.elements.AddRange(elements);
        }

        /// <summary>
        /// The base class receives a null element list, which get_all_components replaces.
        /// get_variable_components must run first, because the Fitted values depend on components.
        /// </summary>
        public VariableVariant(EDP.IProjectVariant ipv, DefaultVariant default_variant, string[,] properties) : base(ipv.DM_Description(), null)
        {
            this.ipv = ipv;
            this.default_variant = default_variant;
            this.properties = properties;
            get_variable_components();
            get_all_components();
        }
    }

    /// <summary>
    /// Класс компонентов
    /// </summary>
    class Component
    {
        /// <summary>
        /// parametrs is the row being built, with one slot per tags_attributes entry. comp,
        /// comp_var and bom_component hold whichever source the chosen constructor received; the
        /// other two stay null.
        /// </summary>
        string[] parametrs;
        SpacePCB.Board board;

        EDP.IComponent comp;
        EDP.IComponentVariation comp_var;
        EDP.IBomComponent bom_component;

        /// <summary>
        /// Writes straight into the BOM component's parameter dictionary and leaves the row in
        /// Values unchanged. Only the IBomComponent constructor sets bom_component.
        /// </summary>
        public void SetParameter(string parameter_name, string parameter_value)
        {
            EDP.IBomComponentHelper.GetParameters(bom_component).SetStrValue(parameter_name, parameter_value);
        }

        /// <summary>
        /// Looks up the placement whose Id, with backslashes removed, equals this row's UniqueID,
        /// then copies layer, standoff, Z, X, Y and rotation into the row. Layer is "1" on the top
        /// layer and "0" otherwise. Z is Height plus Standoff on top and minus Standoff below:
        /// Height 1.6 and Standoff 0.5 give 2.1 on top and -0.5 on the bottom, formatted by
        /// ToString under the current culture. A null board or no match leaves the row unchanged,
        /// though the board is still stored.
        /// </summary>
        public void GetBoard(SpacePCB.Board board)
        {
            this.board = board;
            if (this.board == null) return;
            SpacePCB.Coordinats coords = this.board.Coordinats.Find(x =>
            x.Id.Replace("\\", "").Equals(parametrs[Array.IndexOf<string>(ConstantSpace.XMLConstants.tags_attributes, "UniqueID")]));
            if (coords == null) return;
            bool sideTop = coords.Layer == PCB.TV6_Layer.eTopLayer;
            parametrs[Array.IndexOf<string>(ConstantSpace.XMLConstants.tags_attributes, "Layer")] = Convert.ToInt32(sideTop).ToString();
            parametrs[Array.IndexOf<string>(ConstantSpace.XMLConstants.tags_attributes, "StandOff")] = coords.Standoff.ToString();
            if (sideTop)
                parametrs[Array.IndexOf<string>(ConstantSpace.XMLConstants.tags_attributes, "Z")] = (this.board.Height + coords.Standoff).ToString();
            else
                parametrs[Array.IndexOf<string>(ConstantSpace.XMLConstants.tags_attributes, "Z")] = (0d - coords.Standoff).ToString();
            parametrs[Array.IndexOf<string>(ConstantSpace.XMLConstants.tags_attributes, "X")] = coords.X.ToString();
            parametrs[Array.IndexOf<string>(ConstantSpace.XMLConstants.tags_attributes, "Y")] = coords.Y.ToString();
            parametrs[Array.IndexOf<string>(ConstantSpace.XMLConstants.tags_attributes, "Rotation")] = coords.Rotation.ToString();
        }

        /// <summary>
        /// Keeps the designator only when its start matches ^\w*\d+, that is, when the leading run
        /// of word characters contains a digit. "R12" is kept, while "J", "-R1" and null give an
        /// empty string.
        /// </summary>
        string true_designator(string s)
        {
            string result = "";
            if (s == null) return result;
            Regex rg = new Regex(@"^\w*\d+");
            if (rg.Match(s).Success)
                result = s;
            return result;
        }

        /// <summary>
        /// Maps a section name to its spelling in Constants.podrazdel_spec_name using a
        /// case-insensitive comparison. Null, empty or unlisted names become "Прочие изделия".
        /// </summary>
        string true_razdel_sp(string s)
        {
            if (string.IsNullOrEmpty(s)) return "Прочие изделия";
            foreach (var item in Constants.podrazdel_spec_name)
                if (string.Compare(item, s, true) == 0)
                    return item;
            return "Прочие изделия";
        }

        /// <summary>
        /// Copies every component parameter whose name is a column into the row. The exceptions are
        /// "Раздел", which fills the Раздел_Сп column, and "Обозначение элемента", which fills
        /// Обозначение. The designator (filtered by true_designator) and UniqueID are written last,
        /// so they override same-named parameters.
        /// </summary>
        void GetVariablesByComponent()
        {
            for (int i = 0; i < comp.DM_ParameterCount(); i++)
            {
                switch (comp.DM_Parameters(i).DM_Name())
                {
                    case "Раздел":
                        parametrs[Array.IndexOf<string>(ConstantSpace.XMLConstants.tags_attributes, "Раздел_Сп")] = comp.DM_Parameters(i).DM_Value();
                        break;
                    case "Обозначение элемента":
                        parametrs[Array.IndexOf<string>(ConstantSpace.XMLConstants.tags_attributes, "Обозначение")] = comp.DM_Parameters(i).DM_Value();
                        break;
                    default:
                        if (Array.Exists<string>(ConstantSpace.XMLConstants.tags_attributes, element => element == comp.DM_Parameters(i).DM_Name()))
                            parametrs[Array.IndexOf<string>(ConstantSpace.XMLConstants.tags_attributes, comp.DM_Parameters(i).DM_Name())] = comp.DM_Parameters(i).DM_Value();
                        break;
                }
            }

                parametrs[Array.IndexOf<string>(ConstantSpace.XMLConstants.tags_attributes, "DM_PhysicalDesignator")] = true_designator(comp.DM_PhysicalDesignator());
                parametrs[Array.IndexOf<string>(ConstantSpace.XMLConstants.tags_attributes, "UniqueID")] = comp.DM_UniqueId();
        }

        /// <summary>
        /// Fitted is "0" for a not-fitted variation and "1" for any other kind. A not-fitted
        /// variation returns before its varied values are copied, so only Fitted, the designator
        /// and UniqueID are filled. Otherwise, each varied parameter whose name is a column gets
        /// its varied value.
        /// </summary>
        void GetVariablesByComponentVariation()
        {
            parametrs[Array.IndexOf<string>(ConstantSpace.XMLConstants.tags_attributes, "Fitted")] = Convert.ToInt32(!(comp_var.DM_VariationKind() == EDP.TVariationKind.eVariationKind_NotFitted)).ToString();
            parametrs[Array.IndexOf<string>(ConstantSpace.XMLConstants.tags_attributes, "DM_PhysicalDesignator")] = comp_var.DM_PhysicalDesignator();
            parametrs[Array.IndexOf<string>(ConstantSpace.XMLConstants.tags_attributes, "UniqueID")] = comp_var.DM_UniqueId();
            if (comp_var.DM_VariationKind() == EDP.TVariationKind.eVariationKind_NotFitted) return;
            for (int i = 0; i < comp_var.DM_VariationCount(); i++)
                if (Array.IndexOf<string>(ConstantSpace.XMLConstants.tags_attributes, comp_var.DM_Variations(i).DM_ParameterName()) != -1)
                    parametrs[Array.IndexOf<string>(ConstantSpace.XMLConstants.tags_attributes, comp_var.DM_Variations(i).DM_ParameterName())] = comp_var.DM_Variations(i).DM_VariedValue();
        }

        /// <summary>
        /// Each slot still holds its column name from Initialization, so the switch picks the
        /// column by that name. Раздел_Сп comes from "Раздел" through true_razdel_sp, X and Y come
        /// from Ref-X(mm) and Ref-Y(mm), and Fitted is "0" only when Quantity is "0". Any other
        /// column reads the BOM parameter of the same name and keeps its placeholder when that
        /// value is empty.
        /// </summary>
        void GetVariablesByBomComponent()
        {
            EDP.IBomParameterDictionary parameters = EDP.IBomComponentHelper.GetParameters(bom_component);
            for (int i = 0; i < parametrs.Length; i++)
            {
                switch (parametrs[i])
                {
                    case "Раздел_Сп":
                        parametrs[Array.IndexOf<string>(ConstantSpace.XMLConstants.tags_attributes, "Раздел_Сп")] = true_razdel_sp(parameters.GetStrValue("Раздел"));
                        break;
                    case "Обозначение":
                        parametrs[Array.IndexOf<string>(ConstantSpace.XMLConstants.tags_attributes, "Обозначение")] = parameters.GetStrValue("Обозначение");
                        break;
                    case "X":
                        parametrs[Array.IndexOf<string>(ConstantSpace.XMLConstants.tags_attributes, "X")] = parameters.GetStrValue("Ref-X(mm)");
                        break;
                    case "Y":
                        parametrs[Array.IndexOf<string>(ConstantSpace.XMLConstants.tags_attributes, "Y")] = parameters.GetStrValue("Ref-Y(mm)");
                        break;
                    case "DM_PhysicalDesignator":
                        parametrs[Array.IndexOf<string>(ConstantSpace.XMLConstants.tags_attributes, "DM_PhysicalDesignator")] = true_designator(parameters.GetStrValue("Designator"));
                        break;
                    case "Fitted":
                        parametrs[Array.IndexOf<string>(ConstantSpace.XMLConstants.tags_attributes, "Fitted")] = parameters.GetStrValue("Quantity").Equals("0") ? "0" : "1";
                        break;
                    case "Part Number":
                        parametrs[Array.IndexOf<string>(ConstantSpace.XMLConstants.tags_attributes, "Part Number")] = "";
                        // With bom_parameters P1 (separator ", ") and P2 (separator "") holding
                        // "10k" and "0603", Part Number becomes "10k, 0603". An empty value adds
                        // neither the value nor its separator.
                        if (MelnotroConstants.bom_parameters.Length == 0)
                        {
                            parametrs[Array.IndexOf<string>(ConstantSpace.XMLConstants.tags_attributes, "Part Number")] = parameters.GetStrValue("Comment");
                        }
                        else
                        {
                            for (int j = 0; j < MelnotroConstants.bom_parameters.Length; j++)
                            {
                                string value_Part_Number = parameters.GetStrValue(MelnotroConstants.bom_parameters[j].Name);
                                parametrs[Array.IndexOf<string>(ConstantSpace.XMLConstants.tags_attributes, "Part Number")] += !string.IsNullOrEmpty(value_Part_Number) ? value_Part_Number + MelnotroConstants.bom_parameters[j].Value : string.Empty;
                            }
                        }

                        break;
                    default:
                        parametrs[Array.IndexOf<string>(ConstantSpace.XMLConstants.tags_attributes, parametrs[i])] =
                            parametrs[Array.IndexOf<string>(ConstantSpace.XMLConstants.tags_attributes, parametrs[i])] =
                            !string.IsNullOrEmpty(parameters.GetStrValue(parametrs[i])) ? parameters.GetStrValue(parametrs[i]) :
                            parametrs[Array.IndexOf<string>(ConstantSpace.XMLConstants.tags_attributes, parametrs[i])];
                        break;
                }
                // A null value left by any case is turned into an empty string.
                if (parametrs[i] == null) parametrs[i] = "";
            }
        }



        public string[] Values { get { return parametrs; } }


        /// <summary>
        /// Starts the row as a copy of the column names, so every slot that no source fills keeps
        /// its own name for PostInitialization to recognise. Cloning leaves tags_attributes itself
        /// unchanged.
        /// </summary>
        void Initialization()
        {
            parametrs = (string[])ConstantSpace.XMLConstants.tags_attributes.Clone();
        }

        void PostInitialization()
        {
            // Backslashes are stripped so the ID can match the placement Ids, which GetBoard also
            // compares without backslashes.
            parametrs[Array.IndexOf<string>(ConstantSpace.XMLConstants.tags_attributes, "UniqueID")] = parametrs[Array.IndexOf<string>(ConstantSpace.XMLConstants.tags_attributes, "UniqueID")].Replace("\\", "");
            // Copied before blanking, so an unfilled Part Number still holds its column name here
            // and is copied as an empty string.
            parametrs[Array.IndexOf<string>(ConstantSpace.XMLConstants.tags_attributes, "Наименование")] = parametrs[Array.IndexOf<string>(ConstantSpace.XMLConstants.tags_attributes, "Part Number")].Equals("Part Number") ? "" : parametrs[Array.IndexOf<string>(ConstantSpace.XMLConstants.tags_attributes, "Part Number")];
            // A Раздел_Сп that still holds its column name or is empty means no section was found,
            // so the row goes to "Прочие изделия".
            if (parametrs[Array.IndexOf<string>(ConstantSpace.XMLConstants.tags_attributes, "Раздел_Сп")].Equals("Раздел_Сп")||
                parametrs[Array.IndexOf<string>(ConstantSpace.XMLConstants.tags_attributes, "Раздел_Сп")].Equals(""))
            {
                parametrs[Array.IndexOf<string>(ConstantSpace.XMLConstants.tags_attributes, "Раздел_Сп")] = "Прочие изделия";
        }
            try
            {
                // Blanking comes last so the placeholder tests above still see column names. An
                // exception in this loop is shown in a message box, and the slots after the
                // failing one keep their placeholders.
                for (int i = 0; i < ConstantSpace.XMLConstants.tags_attributes.Length; i++)
                {
                    if (parametrs[i].Equals(ConstantSpace.XMLConstants.tags_attributes[i])) parametrs[i] = "";
                }
            }
            catch(Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Each constructor runs the same three steps in this order: fill placeholders, copy from
        /// its own source, then normalise. Only the middle step differs.
        /// </summary>
        public Component(EDP.IComponent comp)
        {
            this.comp = comp;
            this.Initialization();
            this.GetVariablesByComponent();
            this.PostInitialization();
        }

        public Component(EDP.IComponentVariation comp_var)
        {
            this.comp_var = comp_var;
            this.Initialization();
            this.GetVariablesByComponentVariation();
            this.PostInitialization();
        }

        public Component(EDP.IBomComponent bom_component)
        {
            this.bom_component = bom_component;
            this.Initialization();
            this.GetVariablesByBomComponent();
            this.PostInitialization();
        }
    }

    /// <summary>
    /// Активный документ 
    /// </summary>
    internal class ActiveProject
    {

        /// <summary>
        /// Filled once by the constructor from the workspace's focused project and document and not
        /// refreshed later, so a new ActiveProject is needed to see a change of focus.
        /// </summary>
        private EDP.IProject project;
        private EDP.IWorkspace workspace;
        private string project_full_path;
        private ProjectPropertiesSpace.ProjectProperties properties;
        private EDP.IDocument activeServerDocument;

        public EDP.IWorkspace WorkSpace { get { return workspace; } }

        public EDP.IProject Project { get { return project; } }
        public EDP.IDocument ActiveServerDocument { get { return activeServerDocument; } }
        /// <summary>
        /// True when the focused project is the workspace's free-documents project.
        /// </summary>
        public bool isFreeDocuments { get { return isFreeProject(); } }
        public string PrjectFullPath { get { return project_full_path; } }


        public ProjectPropertiesSpace.ProjectProperties Properties { get { return properties; } }

        void Initialization()
        {
            // ReadProjectProperties runs before the path check, so the properties come from the
            // focused project whether or not its file exists. When the project file is not on
            // disk, the path becomes the folder of the default document path joined with the
            // project's file name.
            this.workspace = (EDP.IWorkspace)DXP.GlobalVars.DXPWorkSpace;
            this.project = EDP.IWorkspaceHelper.DM_FocusedProject(workspace);
            this.project_full_path = this.project.DM_ProjectFullPath();
            this.activeServerDocument = EDP.IWorkspaceHelper.DM_FocusedDocument(workspace);
            ReadProjectProperties();

            if (!File.Exists(this.project_full_path))
            {
                this.project_full_path = Path.GetDirectoryName(EDP.IWorkspaceHelper.DM_Preferences((EDP.IWorkspace)DXP.GlobalVars.DXPWorkSpace).GetDefaultDocumentPath())
                    + "\\" + Path.GetFileName(this.project_full_path);
            }
        }

        private bool isFreeProject()
        {
            return EDP.IWorkspaceHelper.DM_FreeDocumentsProject(workspace).Equals(project);
        }

        void ReadProjectProperties()
        {
            // Builds an n×2 array of parameter name and value in parameter index order and wraps
            // it in ProjectProperties.
            string[,] properties = new string[project.DM_ParameterCount(), 2];
            for (int i = 0; i < project.DM_ParameterCount(); i++)
            {
                properties[i, 0] = project.DM_Parameters(i).DM_Name();
                properties[i, 1] = project.DM_Parameters(i).DM_Value();
            }
            this.properties = new ProjectPropertiesSpace.ProjectProperties(properties);
        }

        public ActiveProject() { Initialization(); }
    }
}
