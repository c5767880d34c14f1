/*
 * Exposes the schematic print settings of an output configuration as properties that read and
 * write straight through to the current output generator, when that generator is a schematic print
 * generator. No value is kept in this class. With no such generator, getters return false or an
 * empty string and setters do nothing, so a value set before a generator is current is lost. The
 * batch print preview sets UsePhysicalDocuments on a child of this type, then reads it back to
 * decide whether to compile the project.
 */
using System;
using RT_Workspace;
using RT_Outputs;
using TeldeZa;
using WS_Interfaces;

namespace Melnotro.WorkspaceManager.DataModel
{
    class OutputConfig_SCHPrint : OutputConfiguration
    {

        #region Constructor
        public OutputConfig_SCHPrint(OutputGroup aOutputGroup, string aViewName, PredefinedOutput aPredefinedOutput, bool aProjectConfiguration)
            : base(aOutputGroup, aViewName, aPredefinedOutput, aProjectConfiguration) 
        {

        }

        protected override IAdapter DoCreateAdapter()
        {
            // Each call creates a new schematic-specific adapter that wraps this configuration.
            return new OutputConfig_SCHPrintAdapter(this);
        }
        #endregion

        #region Delphi Methods
        
        //-- Get/Set_UsePhysicalDocuments META element --
        public bool UsePhysicalDocuments
        {
            // Set by the batch print preview during generation and read back there to decide on
            // compiling. A set with no generator reads back false.
            get { return GetState_UsePhysicalDocuments(); }
            set { SetState_UsePhysicalDocuments(value);   }
        }
        private Boolean GetState_UsePhysicalDocuments()
        {
            Boolean result = false;

            // False when FCurrentOutputGenerator is missing or isn't a schematic print generator.
            ISCHPrint_OutputGenerator Generator = GetState_SCHPrintOutputGenerator();
            if (Generator != null)
            {
                result = Generator.Get_UsePhysicalDocuments();
            }

            return result;
        }
        private void SetState_UsePhysicalDocuments(Boolean aValue)
        {
            ISCHPrint_OutputGenerator Generator = GetState_SCHPrintOutputGenerator();
            // The value is dropped silently when no schematic generator is current.
            if (Generator != null) Generator.Set_UsePhysicalDocuments(aValue);
        }
        private ISCHPrint_OutputGenerator GetState_SCHPrintOutputGenerator()
        {
            // The as cast yields null both when FCurrentOutputGenerator is null and when it is
            // another kind of generator. Every property in this class goes through this one
            // lookup.
            ISCHPrint_OutputGenerator Result = (FCurrentOutputGenerator as ISCHPrint_OutputGenerator);
            if (Result != null) return Result;

            return null;
        }
        
        
        //-- Get/Set_ExpandDesignator META element --
        public bool ExpandDesignator
        {
            // Has no backing field; it reads false and ignores writes whenever no schematic
            // generator is current.
            get { return GetState_ExpandDesignator(); }
            set { SetState_ExpandDesignator(value); }
        }
        private Boolean GetState_ExpandDesignator()
        {
            Boolean Result = false;

            ISCHPrint_OutputGenerator Generator = GetState_SCHPrintOutputGenerator();
            if (Generator != null)
            {
                Result = Generator.Get_ExpandDesignator();
            }

            return Result;
        }
        private void SetState_ExpandDesignator(Boolean aValue)
        {
            ISCHPrint_OutputGenerator Generator = GetState_SCHPrintOutputGenerator();
            // Like every setter here, it only forwards when the generator lookup succeeds.
            if (Generator != null) Generator.Set_ExpandDesignator(aValue);
        }

        
        //-- Get/Set_ExpandNetLabel META element --
        public bool ExpandNetLabel
        {
            // Reads and writes go to the generator on every access, so the value can change
            // whenever the current generator does.
            get { return GetState_ExpandNetLabel(); }
            set { SetState_ExpandNetLabel(value); }
        }
        private Boolean GetState_ExpandNetLabel()
        {
            Boolean Result = false;

            ISCHPrint_OutputGenerator Generator = GetState_SCHPrintOutputGenerator();
            if (Generator != null)
            {
                Result = Generator.Get_ExpandNetLabel();
            }

            return Result;
        }
        private void SetState_ExpandNetLabel(Boolean aValue)
        {
            ISCHPrint_OutputGenerator Generator = GetState_SCHPrintOutputGenerator();
            if (Generator != null) Generator.Set_ExpandNetLabel(aValue);
        }

        //-- Get/Set_UseActivePhysicalDocument META element --
        public bool UseActivePhysicalDocument
        {
            // Kept separate from UsePhysicalDocuments on the generator. Reads false when no
            // schematic generator is current.
            get { return GetState_UseActivePhysicalDocument(); }
            set { SetState_UseActivePhysicalDocument(value); }
        }
        private Boolean GetState_UseActivePhysicalDocument()
        {
            Boolean Result = false;

            ISCHPrint_OutputGenerator Generator = GetState_SCHPrintOutputGenerator();
            if (Generator != null)
            {
                Result = Generator.Get_UseActivePhysicalDocument();
            }

            return Result;
        }
        private void SetState_UseActivePhysicalDocument(Boolean aValue)
        {
            ISCHPrint_OutputGenerator Generator = GetState_SCHPrintOutputGenerator();
            if (Generator != null) Generator.Set_UseActivePhysicalDocument(aValue);
        }

        
        //-- Get/Set_ShowNoERC META element --
        public bool ShowNoERC
        {
            // Defaults to false with no generator. It is set independently of
            // StrNoERCSymbolsToShow.
            get { return GetState_ShowNoERC(); }
            set { SetState_ShowNoERC(value); }
        }
        private Boolean GetState_ShowNoERC()
        {
            Boolean Result = false;

            ISCHPrint_OutputGenerator Generator = GetState_SCHPrintOutputGenerator();
            if (Generator != null)
            {
                Result = Generator.Get_ShowNoERC();
            }

            return Result;
        }
        private void SetState_ShowNoERC(Boolean aValue)
        {
            ISCHPrint_OutputGenerator Generator = GetState_SCHPrintOutputGenerator();
            if (Generator != null) Generator.Set_ShowNoERC(aValue);
        }

        
        //-- Get/Set_ShowParamSet META element --
        public bool ShowParamSet
        {
            // Each read asks the generator again; nothing is cached, so repeated reads reflect the
            // generator's current value.
            get { return GetState_ShowParamSet(); }
            set { SetState_ShowParamSet(value);   }
        }
        private Boolean GetState_ShowParamSet()
        {
            Boolean Result = false;

            ISCHPrint_OutputGenerator Generator = GetState_SCHPrintOutputGenerator();
            if (Generator != null)
            {
                Result = Generator.Get_ShowParamSet();
            }

            return Result;
        }
        private void SetState_ShowParamSet(Boolean aValue)
        {
            ISCHPrint_OutputGenerator Generator = GetState_SCHPrintOutputGenerator();
            if (Generator != null) Generator.Set_ShowParamSet(aValue);
        }

        
        //-- Get/Set_ShowProbe META element --
        public bool ShowProbe
        {
            // False and write-ignoring without a schematic generator, like the other flags.
            get { return GetState_ShowProbe();  }
            set { SetState_ShowProbe(value);    }
        }
        private Boolean GetState_ShowProbe()
        {
            Boolean Result = false;

            ISCHPrint_OutputGenerator Generator = GetState_SCHPrintOutputGenerator();
            if (Generator != null)
            {
                Result = Generator.Get_ShowProbe();
            }

            return Result;
        }
        private void SetState_ShowProbe(Boolean aValue)
        {
            ISCHPrint_OutputGenerator Generator = GetState_SCHPrintOutputGenerator();
            if (Generator != null) Generator.Set_ShowProbe(aValue);
        }
        

        //-- Get/Set_ShowBlanket META element --
        public bool ShowBlanket
        {
            // Reads go to the generator on every access; with no generator the result is always
            // false.
            get { return GetState_ShowBlanket(); }
            set { SetState_ShowBlanket(value);   }
        }
        private Boolean GetState_ShowBlanket()
        {
            Boolean Result = false;

            ISCHPrint_OutputGenerator Generator = GetState_SCHPrintOutputGenerator();
            if (Generator != null)
            {
                Result = Generator.Get_ShowBlanket();
            }

            return Result;
        }
        private void SetState_ShowBlanket(Boolean aValue)
        {
            ISCHPrint_OutputGenerator Generator = GetState_SCHPrintOutputGenerator();
            if (Generator != null) Generator.Set_ShowBlanket(aValue);
        }


        //-- Get/Set_StrNoERCSymbolsToShow META element --
        public string StrNoERCSymbolsToShow
        {
            // The only string setting here. It falls back to an empty string, not null, when no
            // schematic generator is current.
            get { return GetState_StrNoERCSymbolsToShow(); }
            set { SetState_StrNoERCSymbolsToShow(value);   }
        }
        private String GetState_StrNoERCSymbolsToShow()
        {
            String Result = "";

            ISCHPrint_OutputGenerator Generator = GetState_SCHPrintOutputGenerator();
            if (Generator != null)
            {
                Result = Generator.Get_StrNoERCSymbolsToShow();
            }

            return Result;
        }
        private void SetState_StrNoERCSymbolsToShow(String aValue)
        {
            ISCHPrint_OutputGenerator Generator = GetState_SCHPrintOutputGenerator();
            // With no generator the string is discarded, so a later read returns an empty string.
            if (Generator != null) Generator.Set_StrNoERCSymbolsToShow(aValue);
        }


        //-- Get/Set_ShowNote META element --
        public bool ShowNote
        {
            // Defaults to false without a generator. It is independent of ShowNoteCollapsed at
            // this level.
            get { return GetState_ShowNote(); }
            set { SetState_ShowNote(value);   }
        }
        private Boolean GetState_ShowNote()
        {
            Boolean Result = false;

            ISCHPrint_OutputGenerator Generator = GetState_SCHPrintOutputGenerator();
            if (Generator != null)
            {
                Result = Generator.Get_ShowNote();
            }

            return Result;
        }
        private void SetState_ShowNote(Boolean aValue)
        {
            ISCHPrint_OutputGenerator Generator = GetState_SCHPrintOutputGenerator();
            if (Generator != null) Generator.Set_ShowNote(aValue);
        }


        //-- Get/Set_ShowNoteCollapsed META element --
        public bool ShowNoteCollapsed
        {
            // Forwarded separately from ShowNote; this class doesn't tie the two together.
            get { return GetState_ShowNoteCollapsed();  }
            set { SetState_ShowNoteCollapsed(value);    }
        }
        private Boolean GetState_ShowNoteCollapsed()
        {
            Boolean Result = false;

            ISCHPrint_OutputGenerator Generator = GetState_SCHPrintOutputGenerator();
            if (Generator != null)
            {
                Result = Generator.Get_ShowNoteCollapsed();
            }

            return Result;
        }
        private void SetState_ShowNoteCollapsed(Boolean aValue)
        {
            ISCHPrint_OutputGenerator Generator = GetState_SCHPrintOutputGenerator();
            if (Generator != null) Generator.Set_ShowNoteCollapsed(aValue);
        }


        //-- Get/Set_ExpandPort META element --
        public bool ExpandPort
        {
            // Reads false and drops writes when no schematic generator is current.
            get { return GetState_ExpandPort(); }
            set { SetState_ExpandPort(value); }
        }
        private Boolean GetState_ExpandPort()
        {
            Boolean Result = false;

            ISCHPrint_OutputGenerator Generator = GetState_SCHPrintOutputGenerator();
            if (Generator != null)
            {
                Result = Generator.Get_ExpandPort();
            }

            return Result;
        }
        private void SetState_ExpandPort(Boolean aValue)
        {
            ISCHPrint_OutputGenerator Generator = GetState_SCHPrintOutputGenerator();
            if (Generator != null) Generator.Set_ExpandPort(aValue);
        }


        //-- Get/Set_ExpandSheetNum META element --
        public bool ExpandSheetNum
        {
            // Read and written through the generator. Nothing here constrains it together with
            // ExpandDocNum.
            get { return GetState_ExpandSheetNum();  }
            set { SetState_ExpandSheetNum(value);    }
        }
        private Boolean GetState_ExpandSheetNum()
        {
            Boolean Result = false;

            ISCHPrint_OutputGenerator Generator = GetState_SCHPrintOutputGenerator();
            if (Generator != null)
            {
                Result = Generator.Get_ExpandSheetNum();
            }

            return Result;
        }
        private void SetState_ExpandSheetNum(Boolean aValue)
        {
            ISCHPrint_OutputGenerator Generator = GetState_SCHPrintOutputGenerator();
            if (Generator != null) Generator.Set_ExpandSheetNum(aValue);
        }

        
        //-- Get/Set_ExpandDocNum META element --
        public bool ExpandDocNum
        {
            // The last of the forwarded flags. It reads false when no schematic generator is
            // current.
            get { return GetState_ExpandDocNum(); }
            set { SetState_ExpandDocNum(value);   }
        }
        private Boolean GetState_ExpandDocNum()
        {
            Boolean Result = false;

            ISCHPrint_OutputGenerator Generator = GetState_SCHPrintOutputGenerator();
            if (Generator != null)
            {
                Result = Generator.Get_ExpandDocNum();
            }

            return Result;
        }
        private void SetState_ExpandDocNum(Boolean aValue)
        {
            ISCHPrint_OutputGenerator Generator = GetState_SCHPrintOutputGenerator();
            if (Generator != null) Generator.Set_ExpandDocNum(aValue);
        }
        #endregion
    }
}
