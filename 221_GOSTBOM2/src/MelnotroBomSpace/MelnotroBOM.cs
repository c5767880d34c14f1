/*
 * Turns project, board and note data into per-variant lists of component rows, where each row is a
 * string array indexed by XMLConstants.tags_attributes. The BomSource constructor runs a fixed
 * sequence: Initialization, GetDocuments (finds the single PCB and an optional BOM document),
 * Action, AddBoardComponent, GetVariants and PostInitialization, and the derived classes supply
 * the abstract steps. PCB_Project reads components from the compiled, flattened schematic and
 * builds each variant on top of a default variant. ManagerBom reads components from a BOM manager
 * schema, switching the manager's variant name per variant, saves and restores the manager options
 * around that work, and can write positions back as catalog line numbers. BomParameters only
 * gathers parameter names from options.xml and the BOM schema. The shared state is the allRight
 * and shemas_report flags, the variants array, the board row in idem_components and the static
 * bom_parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MelnotroConstants;
using NotesCADSpace;
using NotesSpace;
using SpisokSpace;
using EDP;
using ProjectPropertiesSpace;
using SpacePCB;
using Melnotro.SDK;
using VedomostSpace;
using SpaceXML;
using GostBom2Resourse;
using NotesHandlerSpace;
using System.Xml.Serialization;
using System.IO;
using System.Transactions;
using TableCADSpace;
using ColumnEditSpace;
using Melnotro;
using Constants;
using ConstantSpace;
using Comparers;

namespace MelnotroBomSpace
{
    /// <summary>
    /// Every abstract step is called from this constructor, so derived fields with initializers
    /// already exist (C# runs them before the base constructor) but derived constructor bodies have
    /// not run yet.
    /// </summary>
    abstract class BomSource
    {
        /// <summary>
        /// Cleared by GetDocuments when the project has more than one board;
        /// PCB_Project.GetDefaultVariant later overwrites it with shemas_report.
        /// </summary>
        protected bool allRight = true;
        /// <summary>
        /// Cleared by PCB_Project when reading the flattened schematic throws or a component has an
        /// empty physical designator.
        /// </summary>
        protected bool shemas_report = true;

        /// <summary>
        /// Set to false when ActiveProject reports free documents, in which case the constructor
        /// stops after Initialization and no documents, notes or variants are read.
        /// </summary>
        protected bool itsFree = true;

        protected ActiveProject active_project;
        protected string project_full_path;
        protected Variant[] variants;
        protected Board active_board;
        protected MaterialsNotes mn;
        protected DocumentsNotes dn;
        protected ComplectNotes cn;

        protected IProject project;
        /// <summary>
        /// Project parameters as rows, with the name in column 0 and the value in column 1.
        /// </summary>
        protected string[,] properties;
        protected ProjectProperties pp;
        /// <summary>
        /// Extra rows that are appended unchanged to every variant's component list;
        /// AddBoardComponent puts the board row here.
        /// </summary>
        protected List<string[]> idem_components;

        protected PcbDocument pcb_document;

        protected IDocument bom_document;
        protected IDocument active_document;
        /// <summary>
        /// Set only by ManagerBom.GetPositions and used there to look up the position of each
        /// designator.
        /// </summary>
        protected Positions positions;

        public ActiveProject ActiveProject
        {
            get { return active_project; }
        }

        public bool ShemasReport
        {
            get { return shemas_report; }
        }

        public bool AllRight
        {
            get { return allRight; }
        }

        public Variant[] Variants
        {
            get { return variants; }
        }

        public string ProjectPath
        {
            get { return project_full_path; }
        }

        public IProject IProject
        {
            get { return project; }
        }

        public string[,] DocumentProperties
        {
            get { return properties; }
        }

        public BomSource()
        {
            // Must run first, because it supplies project, pp and properties to every later step.
            Initialization();

            // With free documents the constructor returns here, leaving variants and active_board
            // null and allRight and shemas_report true.
            if (active_project.isFreeDocuments)
            {
                itsFree = false;
                return;
            }
            
            // Runs before Action because GetDefaultVariant and component.GetBoard need
            // active_board and the allRight result from the board count.
            GetDocuments();
            
            Action();
            // Placed before GetVariants, which copies idem_components into each variant, so the
            // board row appears in every variant.
            AddBoardComponent();
            GetVariants();

            // ManagerBom restores the BOM manager options here, and PCB_Project does nothing.
            PostInitialization();
        }



        private void Initialization()
        {
            active_project = new ActiveProject();
            project = active_project.Project;
            project_full_path = active_project.PrjectFullPath;
            pp = active_project.Properties;
            properties = pp.Properties;
            idem_components = new List<string[]>();
        }

        private void ReadProjectProperties()//Чтение параметров проекта
        {
            // Builds an N×2 table with N equal to DM_ParameterCount, then replaces properties with
            // the table that ProjectProperties exposes.
            properties = new string[project.DM_ParameterCount(), 2];
            for (int i = 0; i < project.DM_ParameterCount(); i++)
            {
                properties[i, 0] = project.DM_Parameters(i).DM_Name();
                properties[i, 1] = project.DM_Parameters(i).DM_Value();
            }
            pp = new ProjectProperties(properties);
            properties = pp.Properties;
        }

        private void AddBoardComponent()
        {
            // With zero boards or several boards, no board row is added.
            if (active_board == null) return;
            // One cell per tag in XMLConstants.tags_attributes; every tag name used below must
            // exist there, because Array.IndexOf returns -1 for a missing tag and indexing with -1
            // throws.
            string[] component = new string[XMLConstants.tags_attributes.Length];
            component[Array.IndexOf(XMLConstants.tags_attributes, "Обозначение")] = active_board.Obozn;
            component[Array.IndexOf(XMLConstants.tags_attributes, "Наименование")] = active_board.Name;
            component[Array.IndexOf(XMLConstants.tags_attributes, "Формат")] = pp.GetProperties("Формат_PCB");
            component[Array.IndexOf(XMLConstants.tags_attributes, "Код_документа")] = pp.GetProperties("Код_документа");
            // The board row is always marked as fitted.
            component[Array.IndexOf(XMLConstants.tags_attributes, "Fitted")] = "1";
            component[Array.IndexOf(XMLConstants.tags_attributes, "Раздел_Сп")] = active_board.Razdel;
            component[Array.IndexOf(XMLConstants.tags_attributes, "Board_filename")] = active_board.FileName;
            component[Array.IndexOf(XMLConstants.tags_attributes, "Кол-во слоев")] = active_board.LayersCount.ToString();
            component[Array.IndexOf(XMLConstants.tags_attributes, "Толщина, мм")] = active_board.Height.ToString();
            component[Array.IndexOf(XMLConstants.tags_attributes, "BOARD_OUTLINE")] = active_board.Outline;
            component[Array.IndexOf(XMLConstants.tags_attributes, "BOARD_CUTOUT")] = active_board.CutOut;
            component[Array.IndexOf(XMLConstants.tags_attributes, "DRILLED_HOLES")] = active_board.Drills;
            // Cells for tags not set above are still null, so after this loop every cell holds a
            // string.
            for(int i=0;i<component.Length;i++)
            {
                if (component[i] == null) component[i] = "";
            }
            idem_components.Add(component);
        }

        protected void ReadNotes()
        {
            // One NoteHandler feeds all three note lists; they must exist before GetVariants,
            // which reads them.
            NoteHandler noteHandler = new NoteHandler(active_project);
            dn = new DocumentsNotes(noteHandler);
            mn = new MaterialsNotes(noteHandler);
            cn = new ComplectNotes(noteHandler);
        }


        /// <summary>
        /// The constructor calls Action, GetVariants and PostInitialization in that order; Checks
        /// is called only from PCB_Project.GetDefaultVariant.
        /// </summary>
        protected abstract void GetVariants();

        protected abstract void Action();

        protected abstract bool Checks();

        protected abstract void PostInitialization();

        /// <summary>
        /// Writes positions back into the project; PCB_Project leaves it empty.
        /// </summary>
        public abstract void GetPositions(Positions positions);
        
        private void GetDocuments()
        {
            // Scans all logical documents: each PCB adds to board_count and only the last one is
            // kept, and if there are several BOM documents the last one wins.
            active_document = active_project.ActiveServerDocument;
            IDocument pcb = null;
            int board_count = 0;
            for (int i = 0; i < project.DM_LogicalDocumentCount(); i++)
            {
                switch (project.DM_LogicalDocuments(i).DM_DocumentKind())
                {
                    case "PCB":
                        pcb = project.DM_LogicalDocuments(i);
                        board_count++;
                        break;
                    case "BOM":
                        bom_document = project.DM_LogicalDocuments(i);
                        break;
                }
            }
            // No board only shows a message: allRight stays true and active_board stays null, so
            // AddBoardComponent and PCB_Project skip their board work.
            if (board_count == 0)
            {
                MessageBox.Show("В проекте отсутствует плата!");
                return;
            }
            // More than one board marks the project as wrong and also leaves active_board null.
            if (board_count != 1)
            {
                allRight = false;
                MessageBox.Show("Количество плат больше одной.");
                return;
            }
            pcb_document = new PcbDocument(pcb, project);
            active_board = pcb_document.Board;
            // The board designation comes from the project parameter Обозначение_PCB, not from the
            // board file.
            active_board.Obozn = pp.GetProperties("Обозначение_PCB");
        }

        protected bool check_Ids()
        {
            bool flag = true;//Правильно ли вычислены идентификаторы элементов платы.
            List<string[]> components = new List<string[]>(); //Без повторений
            // Gathers the rows of every variant, so variants must already be built.
            foreach (Variant item in variants)
                components.AddRange(item.elements);
                // Distinct gets Component_Repeat with only the UniqueID column index, so rows that
                // share a UniqueID are kept once.
                int[] numbers = new int[]{Array.IndexOf(XMLConstants.tags_attributes,"UniqueID")};
            components = components.Distinct(new Component_Repeat(numbers)).ToList();//Исключение повторений элементов в списке
            

            string text = "";
            //проверяем существует ли каждый элемент платы в списке.
            for (int i = 0; i < active_board.Coordinats.Count; i++) 
            {
                //Считаем элемент не найденным
                if (components.Exists((string[] s) => s[Array.IndexOf(XMLConstants.tags_attributes, "UniqueID")].IndexOf(active_board.Coordinats[i].Id)!=-1) == false)
                {
                    // Reached when no row's UniqueID contains the board item's Id; the IndexOf
                    // test matches substrings, so Id AB matches UniqueID XAB1. A single miss makes
                    // the result false.
                    flag = false;
                    text += active_board.Coordinats[i].Id + "\r\n";
                }
            }
            return flag;
        }
    }

    /// <summary>
    /// Reads components from the compiled, flattened schematic and builds the project variants on
    /// top of a default variant that holds all of them.
    /// </summary>
    class PCB_Project : BomSource
    {
        /// <summary>
        /// Every component row read from the flattened schematic; each VariableVariant starts from
        /// it.
        /// </summary>
        DefaultVariant default_variant;
        /// <summary>
        /// Initialized at its declaration, so it exists when the base constructor calls Action.
        /// </summary>
        List<string[]> components = new List<string[]>();
        IDocument DocumentFlattened;

        public PCB_Project() : base()
        {
            
        }

        protected override void Action()
        {
            //Проверка проекта на необходимость компиляции
            if (project.DM_NeedsCompile())
            {
                // Compiles first, so DM_DocumentFlattened reflects the current schematic.
                project.DM_Compile();
            }
            DocumentFlattened = project.DM_DocumentFlattened();
            // ReadNotes must come before GetVariants, which reads dn, cn and mn.
            ReadNotes();
            GetDefaultVariant();
        }

        /// <summary>
        /// Builds the default variant from the flattened schematic. It stops at the first component
        /// with an empty physical designator, so the components after it are left out. An exception
        /// clears shemas_report, and so does GetDocuments having already cleared allRight, which
        /// leaves no board for Checks. On return, allRight mirrors shemas_report.
        /// </summary>
        private void GetDefaultVariant()
        {
            // Only the exception path fills this before the identification check appends to it.
            string error = "";
            try
            {
                for (int i = 0; i < DocumentFlattened.DM_ComponentCount(); i++)
                {
                    // Only components whose kind appears in ReadersComponentKind become rows;
                    // other components are skipped without a message.
                    if (Array.Exists(MelnotroConstants.MelnotroConstants.ReadersComponentKind,(int element) => element == (int)DocumentFlattened.DM_Components(i).DM_ComponentKind()))
                    {
                        Component component = new Component(DocumentFlattened.DM_Components(i));
                        // Attaches board data only when exactly one board was found.
                        if (active_board != null) component.GetBoard(active_board);
                        if (component.Values[Array.IndexOf(XMLConstants.tags_attributes, "DM_PhysicalDesignator")].Equals(""))
                        {
                            shemas_report = false;
                            MessageBox.Show("В проекте обнаружены непронумерованные компоненты.\r\nВыполните действие Project\\Variants", "Нет вариантов исполнений!",MessageBoxButtons.OK,MessageBoxIcon.Error); 
                            break;
                        }
                        components.Add(component.Values);
                    }
                }
            }
            catch(Exception e)
            {
                error = "В проекте нарушена идентификация компонентов.\r\n" + e.Message + "\r\nПроверьте идентификацию элементов:\r\nВыполните действия: Project\\Component Links...\r\nDesign\\Update PCB Document...";
                shemas_report = false;
            }
            
            // Built even after a failure, from the rows read before the break or the exception, so
            // GetVariants always has a default variant.
            default_variant = new DefaultVariant("default", components);
            if (allRight == false)
                if (active_board == null || Checks() == false)
                {
                    error += "\r\nНарушена внутренняя идентификация проекта.";
                    shemas_report = false;
                }
            if (!shemas_report)
                MessageBox.Show(error,"Ошибка идентификации элементов!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            allRight = shemas_report;
            return;
        }

        private void AddVariant()
        {
            // Gives a project with no variants one variant described as -00, so VariableVariant
            // has a project variant to wrap.
            var variant = project.DM_AddProjectVariant();
            variant.DM_SetDescription("-00");
        }

        protected override void GetVariants()
        {
            bool zeroVariantsTest = false;
            //Формирование Спискового состава для каждого варианта
            int cou = project.DM_ProjectVariantCount();
            // With zero variants, a temporary -00 variant is added and used to build the single
            // Variant, then removed at index 0; since the list was empty, index 0 is the added
            // variant.
            if (cou == 0)
            {
                zeroVariantsTest = true;
                AddVariant();
                cou = project.DM_ProjectVariantCount();
            }
            // Both arrays have one slot per project variant, counted after any temporary variant
            // was added.
            VariableVariant[] variable_elements = new VariableVariant[cou];
            variants = new Variant[variable_elements.Length];
            for (int i = 0; i < cou; i++)
            {
                // Starts from the default variant's rows and the project properties; the note
                // lists added below are chosen by the variant's description.
                variable_elements[i] = new VariableVariant(project.DM_ProjectVariants(i), default_variant, properties);
                variable_elements[i].AddComponents(dn.CheckBoxs.VariantCollection(project.DM_ProjectVariants(i).DM_Description(), XMLConstants.tags_attributes));
                variable_elements[i].AddComponents(cn.CheckBoxs.VariantCollection(project.DM_ProjectVariants(i).DM_Description(), XMLConstants.tags_attributes));
                variable_elements[i].AddComponents(mn.CheckBoxs.VariantCollection(project.DM_ProjectVariants(i).DM_Description(), XMLConstants.tags_attributes));
                // The board row from AddBoardComponent is added last to each variant.
                variable_elements[i].AddComponents(idem_components);
                variants[i] = new Variant(variable_elements[i].Name, variable_elements[i].elements, variable_elements[i].Properties);
            }
            if (zeroVariantsTest)
            {
                // Removes the temporary variant, so the project again has no variants.
                project.DM_RemoveProjectVariant(0);
            }
        }

        protected override void PostInitialization()
        {
        }

        private bool CheckCount()
        {
            // True when the default variant has exactly one row per board coordinate; for example,
            // 120 rows against 118 coordinates gives false.
            return default_variant.elements.Count == active_board.Coordinats.Count;
        }

        private bool CheckDesignators()
        {
            // True when no default-variant row has an empty DM_PhysicalDesignator.
            return default_variant.elements.Exists(x => x[Array.IndexOf(XMLConstants.tags_attributes, "DM_PhysicalDesignator")].Equals("")) == false;
        }

        protected override bool Checks()
        {
            // Both checks run before their results are combined, so check_Ids executes even when
            // the count check fails.
            bool flag_collection = CheckCount();
            bool flag_idems = check_Ids();
            return flag_collection && flag_idems;        
        }

        public override void GetPositions(Positions positions)
        {

        }

    }

    /// <summary>
    /// Reads components through a BOM manager, one schema per project variant, and can write
    /// positions back into the BOM document's catalog.
    /// </summary>
    class ManagerBom : BomSource
    {
        IBomManagerFactory bom_manager_factory;
        IBomManager bom_manager;
        IBomSchema bom_schema;
        IBomComponentList component_list;
        /// <summary>
        /// Manager options as they were before SetOptions; PostInitialization puts them back.
        /// </summary>
        object bom_state;
        /// <summary>
        /// Parameter names from options.xml and from the schema's parameter definitions, kept
        /// sorted and without duplicates.
        /// </summary>
        private SortedSet<string> sorted_set = new SortedSet<string>();

        /// <summary>
        /// Set only in GetPositions, by casting bom_manager.
        /// </summary>
        IActiveBomManager active_bom_manager;
        

        public ManagerBom() :base()
        {

        }

        public SortedSet<string> ParameterSet
        {
            get { return sorted_set; }
        }

        /// <summary>
        /// Установка параметров IBomManager
        /// </summary>
        private void SetOptions()
        {
            // The state is saved before any change, so RestoreState can undo every setting below.
            bom_state = bom_manager.GetOptions().GetState();
            // Turns grouping off, ignores the current variant and includes not-fitted parts,
            // alternatives and every parameter source; SetVariantName later picks the variant to
            // read.
            bom_manager.GetOptions().SetAutoGroup(false);
            bom_manager.GetOptions().SetGroupOrder("");
            bom_manager.GetOptions().SetUseCurrentVariant(false);
            bom_manager.GetOptions().SetIncludeNotFitted(true);
            bom_manager.GetOptions().SetIncludePcbParameters(true);
            bom_manager.GetOptions().SetIncludeAlternatives(true);
            bom_manager.GetOptions().SetIncludeDbParameters(true);
            bom_manager.GetOptions().SetIncludeDbParametersInVariations(true);
            bom_manager.GetOptions().SetIncludeCloudParameters(true);
            bom_manager.GetOptions().SetIncludeDocumentParameters(true);
            bom_manager.GetOptions().SetIncludeNotFitted(true);
            bom_manager.GetOptions().SetIncludeVaultParameters(true);
            bom_manager.GetOptions().SetIncludeManaged(true);
            bom_manager.GetOptions().SetAutoSort(true);

            // The schema reflects the options just set, and its parameter definition names join
            // the names read from options.xml.
            bom_schema = bom_manager.GetSchema();
            IBomParameterDefinitionList parameterDefinitionList = bom_schema.GetParameterDefinitions();
            for(int i = 0; i <  parameterDefinitionList.GetCount(); i++)
            {
                sorted_set.Add(parameterDefinitionList.GetItem(i).GetName());
                
            }
        }

        protected override void GetVariants()
        {
            int cou = active_project.Project.DM_ProjectVariantCount();
            // With no project variants, a single variant named -00 is built instead.
            if (cou == 0)
            {
                GetNullVariant();
                return;
            }
            variants = new Variant[cou];
            for (int i = 0; i < cou; i++)
            {
                string variant_name = active_project.Project.DM_ProjectVariants(i).DM_Description();
                List<string[]> components = new List<string[]>();
                // This variant's schema rows come first, then its document, complect and material
                // notes, then the board row.
                components.AddRange(VariantElements(variant_name));
                components.AddRange(dn.CheckBoxs.VariantCollection(variant_name,XMLConstants.tags_attributes));
                components.AddRange(cn.CheckBoxs.VariantCollection(variant_name, XMLConstants.tags_attributes));
                components.AddRange(mn.CheckBoxs.VariantCollection(variant_name, XMLConstants.tags_attributes));
                components.AddRange(idem_components);
                variants[i] = new Variant(variant_name, components, properties);
            }
        }

        protected override void PostInitialization()
        {
            bom_manager.GetOptions().RestoreState(bom_state);
        }

        private void GetNullVariant()//Случай отсутсвия вариантов в проекте
        {
            // The loop below reads bom_schema as stored by SetOptions; no variant name has been
            // set on the manager on this path.
            IBomSchema schema = bom_manager.GetSchema();

                List<string[]> components = new List<string[]>();
                component_list = bom_schema.GetComponents();
                for (int i = 0; i < component_list.GetCount(); i++)
                {
                    string[] comp = new string[XMLConstants.tags_attributes.Length];
                    Component component = new Component(component_list.GetItem(i));
                    component.GetBoard(active_board);
                    components.Add(component.Values);
                }
                // Unlike the per-variant path, the notes are taken whole through GetCollection
                // instead of being filtered by variant name.
                components.AddRange(dn.GetCollection(XMLConstants.tags_attributes));
                components.AddRange(cn.GetCollection(XMLConstants.tags_attributes));
                components.AddRange(mn.GetCollection(XMLConstants.tags_attributes));
                components.AddRange(idem_components);
                variants = new Variant[1];
                variants[0] = new Variant("-00", components, properties);
        }

        private List<string[]> VariantElements(string variant_name)
        {
            // Setting the variant name before GetSchema makes the schema list that variant's
            // components; bom_schema and component_list are overwritten on each call.
            bom_manager.GetOptions().SetVariantName(variant_name);
            bom_schema = bom_manager.GetSchema();
            List<string[]> components = new List<string[]>();
            component_list = bom_schema.GetComponents();
            for (int i = 0; i < component_list.GetCount(); i++)
            {
                string[] comp = new string[XMLConstants.tags_attributes.Length];
                Component component = new Component(component_list.GetItem(i));
                component.GetBoard(active_board);
                components.Add(component.Values);
            }
            return components;
        }

        /// <summary>
        /// Throws if options.xml is missing. The result is also stored in the shared
        /// MelnotroConstants.bom_parameters. The set already prevents duplicates, and the Distinct
        /// call's result is discarded.
        /// </summary>
        private void ReadOptions()
        {
            GostBom2Resourse.Options options = new GostBom2Resourse.Options("options.xml");
            XmlSerializer serializer = new XmlSerializer(typeof(Parameter[]));
            using (FileStream stream = new FileStream(options.FullFileName, FileMode.Open, FileAccess.Read))
            {
                MelnotroConstants.MelnotroConstants.bom_parameters = (Parameter[])serializer.Deserialize(stream);
            }
            foreach(Parameter item in MelnotroConstants.MelnotroConstants.bom_parameters)
                sorted_set.Add(item.Name);
            sorted_set.Distinct();
        }

        protected override void Action()
        {
            //Вычисление наборов параметров, используемых в компонентах      
            ReadOptions();
            // ReadOptions comes first, so a missing options.xml stops construction before a
            // manager is obtained.
            bom_manager_factory = Utils.GetBomManagerFactory();
            // With a BOM document in the project, the manager works on that document; otherwise it
            // works on the project itself.
            if (bom_document == null)
                bom_manager = bom_manager_factory.GetManagerForProject(active_project.Project);
            else
                bom_manager = bom_manager_factory.GetManagerForDocument(bom_document);

            // Must follow manager creation; it also saves the state that PostInitialization
            // restores.
            SetOptions();

            ReadNotes();

        }

        protected override bool Checks()
        {
            return check_Ids();
        }

        private void WriteNullPosition()
        {
            // For each schema component, the catalog item is found by its %CATALOGID% parameter,
            // and its line number becomes the position found for the component's designator in
            // variant -00.
            bom_schema = bom_manager.GetSchema();
            component_list = bom_schema.GetComponents();
            for (int i = 0; i < component_list.GetCount(); i++)
            {
                IBomComponent bomComponent = component_list.GetItem(i);
                string CATALOGID = bomComponent.GetParameters().GetStrValue("%CATALOGID%");
                IActiveBomCatalogItem catalogItem = active_bom_manager.GetCatalog().FindItem(CATALOGID);
                Component idem = new Component(bomComponent);
                string id = idem.Values[Array.IndexOf(XMLConstants.tags_attributes, "DM_PhysicalDesignator")];
                string new_position = positions.position_element_search(id, "-00");
                catalogItem.SetLineNumber(new_position);
            }
        }

        private void WritePositionsAllVariants()
        {
            int cou = active_project.Project.DM_ProjectVariantCount();
            variants = new Variant[cou];
            bom_schema = bom_manager.GetSchema();
            // The component list is read once, before the loop sets each variant name; per
            // variant, the name also goes to position_element_search.
            component_list = bom_schema.GetComponents();
            for (int i = 0; i < cou; i++)
            {
                string variant_name = active_project.Project.DM_ProjectVariants(i).DM_Description();
                bom_manager.GetOptions().SetVariantName(variant_name);
                for (int j = 0; j < component_list.GetCount(); j++)
                {
                    IBomComponent bomComponent = component_list.GetItem(j);
                    string CATALOGID = bomComponent.GetParameters().GetStrValue("%CATALOGID%");
                    IActiveBomCatalogItem catalogItem = active_bom_manager.GetCatalog().FindItem(CATALOGID);
                    Component idem = new Component(bomComponent);
                    string id = idem.Values[Array.IndexOf(XMLConstants.tags_attributes, "DM_PhysicalDesignator")];
                    string new_position = positions.position_element_search(id, variant_name);
                    catalogItem.SetLineNumber(new_position);
                }
            }
        }

        public override void GetPositions(Positions positions)
        {
            // Options are applied again for the write, and the finally block restores them
            // whatever happens.
            SetOptions();
            // The cast requires that the manager created in Action implements IActiveBomManager.
            active_bom_manager = (IActiveBomManager)bom_manager;
            // Kept in the field so the write helpers can look up positions.
            this.positions = positions;
            try
            {
                if (active_project.Project.DM_ProjectVariantCount() == 0) WriteNullPosition();
                else WritePositionsAllVariants();
                // Saves the BOM document only after all line numbers are set; any exception while
                // writing or saving is shown as a warning instead of propagating.
                bom_document.DM_ServerDocument().DoFileSave("BOM");
            }
            catch(Exception e)
            {
                MessageBox.Show(e.Message, "Не удалось записать позиции в ActiveBOM", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                PostInitialization();
            }
            
        }
    }

    /// <summary>
    /// Builds its own ActiveProject and a project-level BOM manager, only to fill ParameterSet from
    /// options.xml and the schema.
    /// </summary>
    class BomParameters
    {
        IBomManagerFactory bom_manager_factory;
        IBomManager bom_manager;
        IBomSchema bom_schema;
        object bom_state;
        ActiveProject active_project;

        private SortedSet<string> sorted_set = new SortedSet<string>();

        public SortedSet<string> ParameterSet
        {
            get { return sorted_set; }
        }

        /// <summary>
        /// Установка параметров IBomManager
        /// </summary>
        private void SetOptions()
        {
            // Same settings as ManagerBom.SetOptions, except that document parameters are excluded
            // and auto-sort is left unchanged, so fewer names may reach the set.
            bom_state = bom_manager.GetOptions().GetState();
            bom_manager.GetOptions().SetAutoGroup(false);
            bom_manager.GetOptions().SetGroupOrder("");
            bom_manager.GetOptions().SetUseCurrentVariant(false);
            bom_manager.GetOptions().SetIncludeNotFitted(true);
            bom_manager.GetOptions().SetIncludePcbParameters(true);
            bom_manager.GetOptions().SetIncludeAlternatives(true);
            bom_manager.GetOptions().SetIncludeDbParameters(true);
            bom_manager.GetOptions().SetIncludeDbParametersInVariations(true);
            bom_manager.GetOptions().SetIncludeCloudParameters(true);
            bom_manager.GetOptions().SetIncludeDocumentParameters(false);
            bom_manager.GetOptions().SetIncludeNotFitted(true);
            bom_manager.GetOptions().SetIncludeVaultParameters(true);
            bom_manager.GetOptions().SetIncludeManaged(true);

            bom_schema = bom_manager.GetSchema();
            IBomParameterDefinitionList parameterDefinitionList = bom_schema.GetParameterDefinitions();
            for(int i = 0; i < parameterDefinitionList.GetCount(); i++)
            {
                sorted_set.Add(parameterDefinitionList.GetItem(i).GetName());
            }
        }

        private void ReadOptions()
        {
            GostBom2Resourse.Options options = new GostBom2Resourse.Options("options.xml");
            XmlSerializer serializer = new XmlSerializer(typeof(Parameter[]));
            using (FileStream stream = new FileStream(options.FullFileName, FileMode.Open, FileAccess.Read))
            {
                MelnotroConstants.MelnotroConstants.bom_parameters = (Parameter[])serializer.Deserialize(stream);
            }
            foreach (Parameter item in MelnotroConstants.MelnotroConstants.bom_parameters)
                sorted_set.Add(item.Name);
            sorted_set.Distinct();
        }

        private void Initialization()
        {
            // The order matters: names from options.xml come first, then the manager is created,
            // then SetOptions adds the schema names.
            ReadOptions();
            bom_manager_factory = Utils.GetBomManagerFactory();
            bom_manager = bom_manager_factory.GetManagerForProject(active_project.Project);
            SetOptions();
        }

        

        public BomParameters()
        {
            // active_project must exist before Initialization, which asks it for the project.
            active_project = new ActiveProject();
            Initialization();
        }
    }
}
