using MelnotroBomSpace;
using EDP;
using ProjectPropertiesSpace;
using System;
using System.Collections.Generic;
using System.Linq;
using WpfNotes;

namespace NotesCADSpace
{
    /// <summary>
    /// Stores report notes as project parameters named by a section string plus a running index,
    /// for two callers: Melnotro and XLS (BOM V-6.0).
    /// </summary>
    internal class NoteHandler : WpfNotes.INotesCAD, INotesCAD
    {
        //Наш главный класс по работе с проектом
        private ActiveProject active_project;
        //Наша Сборка
        private EDP.IProject? iproject;
        //Класс для работы с Melnotro
        private DXP.IDXPProject? idxpproject;

        //Реализация интерфейса при запуске из Melnotro
        string[] INotesCAD.GetVariantNames()
        {
            // One entry per project variant, in variant order; an empty array when the project has
            // no variants.
            string[] allvariants = new string[iproject!.DM_ProjectVariantCount()];
            for (int i = 0; i < iproject.DM_ProjectVariantCount(); i++)
            {
                allvariants[i] = IProjectHelper.DM_ProjectVariants(iproject, i).DM_Description();
            }
            return allvariants;
        }

        //Реализация интерфейса при запуске из Melnotro
        ProjectProperties INotesCAD.projectProperties()
        {
            return active_project.Properties;
        }

        //Реализация интерфейса при запуске из Melnotro
        List<string[]> INotesCAD.ReadNotes(string razdel)
        {
            List<string[]> notelist = new();

            // Any parameter whose name contains the section string matches, not only ones that
            // start with it.
            for (int i = 0; i < iproject!.DM_ParameterCount(); i++)
            {
                string[]? elements = null;

                EDP.IParameter param = IDMObjectHelper.DM_Parameters(iproject, i);
                string? param_name = param.DM_Name();

                // Parameters without a name are skipped, so IndexOf below never runs on null.
                if (string.IsNullOrEmpty(param_name))
                    continue;
                if (param_name.IndexOf(razdel) != -1)
                {
                    string? value = param.DM_Value();
                    // A parameter with a null value adds no row, so the list can be shorter than
                    // the number of matching parameters.
                    if (value != null)
                    {
                        // Each note is stored as one string with fields joined by '#', so a field
                        // that itself contains '#' reads back as extra fields.
                        elements = value.Split('#');
                        notelist.Add(elements);
                    }
                }
            }
            return notelist;
        }

        //Реализация интерфейса при запуске из Melnotro
        void INotesCAD.WriteNotes(List<string[]> elements, string razdel)
        {

            //Удаляем существующее
            for (int i = iproject!.DM_ParameterCount() - 1; i >= 0; i--)
            {
                EDP.IParameter param = IDMObjectHelper.DM_Parameters(iproject, i);
                if (param.DM_Name().IndexOf(razdel) != -1)
                {
                    // Removal is by index, so the loop runs from the last parameter down and a
                    // removal never shifts a parameter that is not yet checked.
                    idxpproject!.DM_RemoveParameter(i);
                }
            }
            //Записываем
            int index = 0;
            // Notes are written under names section+0, section+1 and so on, in list order; an
            // empty list writes nothing.
            for (int i = 0; i < elements.Count; i++)

                idxpproject!.DM_SetParameter(razdel + (index++).ToString(), string.Join("#", elements[i]));

        }

        private void Initialization()
        {
            iproject = active_project.Project;
            // The same project object is used through two interfaces: EDP to read, DXP to remove
            // and set parameters.
            idxpproject = (DXP.IDXPProject)iproject;
        }

        //Реализация интерфейса при запуске из XLS (BOM V-6.0)
        List<string> WpfNotes.INotesCAD.ReadNotes(string RazdelSp)
        {
            List<string> notelist = new();

            for (int i = 0; i < iproject!.DM_ParameterCount(); i++)
            {
                // Unlike the Melnotro overload, names and values are not checked for null here.
                if (IDMObjectHelper.DM_Parameters(iproject, i).DM_Name().IndexOf(RazdelSp) != -1)
                {
                    notelist.Add(IDMObjectHelper.DM_Parameters(iproject, i).DM_Value());
                }
            }
            return notelist;
        }

        //Реализация интерфейса при запуске из XLS (BOM V-6.0)
        void WpfNotes.INotesCAD.WriteNotes(List<string> notes, string RazdelSp)
        {
            //удаляем заметки
            for (int i = iproject!.DM_ParameterCount() - 1; i >= 0; i--)
            {
                if (IDMObjectHelper.DM_Parameters(iproject, i).DM_Name().IndexOf(RazdelSp) != -1)
                {
                    idxpproject!.DM_RemoveParameter(i);
                }
            }
            //записываем
            for (int i = 0; i < notes.Count; i++)
                idxpproject!.DM_SetParameter(RazdelSp + i.ToString(), notes[i]);
        }

        //Реализация интерфейса при запуске из XLS (BOM V-6.0)
        string[] WpfNotes.INotesCAD.Configurations()
        {
            string[] allvariants = new string[iproject!.DM_ProjectVariantCount()];
            for (int i = 0; i < iproject.DM_ProjectVariantCount(); i++)
            {
                allvariants[i] = IProjectHelper.DM_ProjectVariants(iproject, i).DM_Description();
            }
            return allvariants;
        }

        //Реализация интерфейса при запуске из XLS (BOM V-6.0)
        ProjectProperties WpfNotes.INotesCAD.projectProperties()
        {
            return active_project.Properties;
        }

        /// <summary>
        /// The project must be open when this is built, since Initialization reads it at once.
        /// </summary>
        public NoteHandler(ActiveProject aproject)
        {
            this.active_project = aproject;
            Initialization();
        }

    }
}
