/*
 * Moves expression scopes into and out of a constraints document. Adding and removing pass through
 * to ConstraintsDocument, and new scope data is created with fallback values. Export writes every
 * entry of document.ExpressionScopes to an XML file picked in a save dialog, as CustomScope
 * elements under a CustomScopes root. Import reads that layout from an opened file, drops default
 * scopes, renames names that clash with existing ones, adds the batch and announces the change.
 * File and parse errors in both directions are caught and shown through the dialogs provider
 * instead of being thrown.
 */
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.Infrastructure;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.Helpers;
using ConstraintsManager.Contracts.Messages.Document;
using ConstraintsManager.Contracts.Repositories.Parts;
using ConstraintsManager.Contracts.Services;
using ConstraintsManager.Module.DataModels;
using ConstraintsManager.Module.DataModels.Scopes;
using ConstraintsManager.UI.Properties;
using Infrastructure.Messaging.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using Resources = ConstraintsManager.UI.Properties.Resources;

namespace ConstraintsManager.Module.Repositories.Parts
{
    public class ExpressionsRepository : IExpressionsRepository
    {
        #region Constants
        /// <summary>
        /// Shared by the save and open dialogs, so exported files show up under the same filter
        /// when imported.
        /// </summary>
        private const string CustomScopeOpenSaveDialogFilter = "Scope Database (*.xml)|*.xml|All files (*.*)|*.*";
        private const string CustomScopeDefaultExt = "*.xml";
        private const string CustomScopesFieldName = "CustomScopes";
        private const string CustomScopeFieldName = "CustomScope";
        private const string IdentityFieldName = "Identity";
        private const string NameFieldName = "Name";
        private const string IsUserDefinedFieldName = "IsUserDefined";
        private const string IsDefaultFieldName = "IsDefault";
        #endregion

        #region Fields
        /// <summary>
        /// Possibly null: the change message after import is sent with a null-conditional call.
        /// </summary>
        private readonly IMessenger messenger;
        private readonly IDialogsProvider dialogsProvider;
        #endregion

        #region Constructors
        public ExpressionsRepository(IMessenger messenger, IDialogsProvider dialogsProvider)
        {
            this.messenger = messenger;
            this.dialogsProvider = dialogsProvider;
        }
        #endregion
        #region Methods

        #region IExpressionsRepository Members
        /// <summary>
        /// The cast throws InvalidCastException if the document is any IConstraintDocument
        /// implementation other than ConstraintsDocument; RemoveExpressionScopes below has the same
        /// requirement.
        /// </summary>
        public void AddExpressionScopes(IConstraintDocument document, IExpressionScopeData[] expressions) => ((ConstraintsDocument)document).AddExpressionScopes(expressions);

        public void RemoveExpressionScopes(IConstraintDocument document, IExpressionScopeData[] expressions) => ((ConstraintsDocument)document).RemoveExpressionScopes(expressions);

        /// <summary>
        /// A null, empty or whitespace-only expression becomes "All". The flags true and false sit
        /// in the positions that import fills with the file's IsUserDefined value and false.
        /// </summary>
        public IExpressionScopeData CreateExpressionScopeData(string name, string expression) => new ExpressionScopeData(name, string.IsNullOrWhiteSpace(expression) ? "All" : expression, true, false);

        public void ExportExpressions(IConstraintDocument document)
        {
            FileDialogSettings fileDialogSettings = new FileDialogSettings
            {
                ValidateNames = true,
                CheckFileExists = true,
                DefaultExt = CustomScopeDefaultExt,
                Filter = CustomScopeOpenSaveDialogFilter
            };
            FileDialogResult fileDialogResult = dialogsProvider.ShowSaveDialog(fileDialogSettings);
            // Success is nullable, so a null result counts as a cancelled dialog and nothing is
            // written.
            if (fileDialogResult.Success.GetValueOrDefault())
            {
                if (string.IsNullOrEmpty(fileDialogResult.FileName))
                {
                    return;
                }

                // Example: a scope named A with expression x > 1 becomes a CustomScope element
                // with text x > 1 and attributes Identity, Name="A", IsUserDefined and IsDefault.
                // Import never reads Identity back.
                XElement customScopes = new XElement(CustomScopesFieldName, from scope in document.ExpressionScopes.Values
                                                                            select new XElement(CustomScopeFieldName,
                                                                                                scope.Expression,
                                                                                                new XAttribute(IdentityFieldName, scope.Identity.ToString()),
                                                                                                new XAttribute(NameFieldName, scope.Name),
                                                                                                new XAttribute(IsUserDefinedFieldName, scope.IsUserDefined),
                                                                                                new XAttribute(IsDefaultFieldName, scope.IsDefault)));

                try
                {
                    // The tree is built before the try, so only failures while creating or writing
                    // the file reach the error dialog. The using block closes the file even when
                    // Save throws.
                    using (XmlWriter writer = XmlWriter.Create(fileDialogResult.FileName))
                    {
                        customScopes.Save(writer);
                    }
                }
                catch (Exception ex)
                {
                    // The exception text is inserted into the resource message, so the user sees
                    // the underlying I/O or XML error.
                    dialogsProvider.ShowError(string.Format(Resources.ViewModel_ExportCustomExpressionsError, ex.Message), "Error");
                }
            }
        }

        public void ImportExpressions(IConstraintDocument document)
        {
            FileDialogSettings fileDialogSettings = new FileDialogSettings
            {
                ValidateNames = true,
                CheckFileExists = true,
                CheckPathExists = true,
                Filter = CustomScopeOpenSaveDialogFilter
            };
            FileDialogResult fileDialogResult = dialogsProvider.ShowOpenDialog(fileDialogSettings);
            if (fileDialogResult.Success.GetValueOrDefault())
            {
                if (string.IsNullOrEmpty(fileDialogResult.FileName))
                {
                    return;
                }

                try
                {
                    List<IExpressionScopeData> scopes = new List<IExpressionScopeData>();
                    using (XmlReader reader = XmlReader.Create(fileDialogResult.FileName))
                    {
                        XElement xScopes = XElement.Load(reader);
                        // Only direct CustomScope children are read, and the root's own name is
                        // not checked.
                        foreach (XElement scope in xScopes.Elements(CustomScopeFieldName))
                        {
                            string expression = scope.Value;
                            string name = (string)scope.Attribute(NameFieldName);
                            // A missing IsUserDefined attribute counts as false. Text that is not
                            // a valid boolean makes the cast throw, which lands in the catch
                            // below.
                            bool userDefined = ((bool?)scope.Attribute(IsUserDefinedFieldName)).GetValueOrDefault();
                            bool isDefault = (bool?)scope.Attribute(IsDefaultFieldName) ?? false;
                            // Scopes flagged as default are never imported, so a file's defaults
                            // cannot add to or duplicate the document's own.
                            if (isDefault)
                            {
                                continue;
                            }

                            if (document.ExpressionScopes.ContainsKey(name))
                            {
                                // The set is rebuilt for each clash and ignores case, so the
                                // generated name avoids existing keys that differ from it only in
                                // letter case.
                                HashSet<string> names = new HashSet<string>(document.ExpressionScopes.Keys, StringComparer.OrdinalIgnoreCase);
                                name = StringHelpers.GenerateUniqueName(name, names, "{0}_{1}");
                            }

                            scopes.Add(new ExpressionScopeData(name, expression, userDefined, false));
                        }
                    }
                    // Scopes are added only after the whole file has been read, so a parse error
                    // partway through leaves the document unchanged.
                    AddExpressionScopes(document, scopes.ToArray());
                    // Document has been changed and must be saved.
                    messenger?.Send(new DocumentDataChangedMessage(this, true));
                }
                catch (Exception ex)
                {
                    dialogsProvider.ShowError(string.Format(Resources.ViewModel_ImportCustomExpressionsError, ex.Message), "Error");
                }
            }
        }
        #endregion

        #endregion
    }
}
