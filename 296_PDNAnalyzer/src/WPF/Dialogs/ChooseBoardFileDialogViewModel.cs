/*
 * Holds the board file names a dialog offers and the one picked; only SelectedFile raises change
 * notification, so later replacements of BoardFiles are not announced to bindings.
 */
using PDNAnalyzer.WPF.ViewModel;
using System;
using System.Collections.Generic;

namespace PDNAnalyzer.WPF.Dialogs
{
    class ChooseBoardFileDialogViewModel : ViewModelBase
    {
        public IEnumerable<String> BoardFiles { get; set; }
        private String selectedBoardFile = null;
        public String SelectedFile
        {
            get => selectedBoardFile;
            set => SetProperty(ref selectedBoardFile, value);
        }
    }
}
