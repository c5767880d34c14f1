/*
 * Declares a parameterless delegate type whose callbacks each return a CustomForm.
 */
namespace VaultExplorer.Source_Code.Classes.SDK
{
    public delegate CustomForm OnGetModalFormHandler();
}
