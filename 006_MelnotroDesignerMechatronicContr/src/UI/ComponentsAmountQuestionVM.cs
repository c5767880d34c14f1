using System.ComponentModel;

namespace Melnotro.Designer.Mechatronic.Contracts.UI
{
    /// <summary>
    /// The view model of the question asked before a design with many components is built: the
    /// number of components, and the action the user chose (null while the dialog gave none).
    /// </summary>
    public class ComponentsAmountQuestionVM : IAbstractVM
    {
        private ComponentsAmountQuestionResult? actionSelected;

        public event PropertyChangedEventHandler PropertyChanged;

        public int CurrentComponentsAmount { get; set; }

        public ComponentsAmountQuestionResult? ActionSelected
        {
            get => actionSelected;
            set
            {
                actionSelected = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(ActionSelected)));
            }
        }

        public bool ModalResultOK()
        {
            return ActionSelected == ComponentsAmountQuestionResult.BuildAnyway;
        }
    }
}
