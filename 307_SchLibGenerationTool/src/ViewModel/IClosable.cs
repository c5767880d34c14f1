/*
 * Lets an object be closed, passing a boolean result.
 */
namespace SchLibGenerationTool.ViewModel;

internal interface IClosable
{
    void Close(bool result);
}
