/*
 * Choices returned, as a nullable value, by IUiService.ShowComponentsAmountQuestionUi.
 */
namespace Melnotro.Designer.Mechatronic.Contracts.UI;

public enum ComponentsAmountQuestionResult
{
    OpenSettings,
    BuildAnyway,
}
