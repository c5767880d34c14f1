using System;
using System.Collections.Generic;
using Melnotro.Har.Core;
using Melnotro.Har.Core.UDM.Adapters;
using Melnotro.Sch.Interfaces.Validation;
using Melnotro.Tests.GalroZo;
using RT_ClientServerInterface;
using RT_Workspace;
using Xunit;

namespace Melnotro.Tests.HarCore
{
    /// <summary>
    /// The harness core as the host drives it (its notifications), and its compiled violations' rules.
    /// </summary>
    public class HarCoreTests
    {
        /// <summary>
        /// The notification answers GetCode with the given code and is also given
        /// IViewNotification.
        /// </summary>
        private static INotification ViewNotification(int code) =>
            HostObject.Of<INotification>(new Dictionary<string, Func<object[], object>> { ["GetCode"] = _ => code }, typeof(IViewNotification));

        [Fact]
        public void The_host_tells_the_core_the_application_has_started()
        {
            var core = new Melnotro.Har.Core.HarnessCore();

            // A view notification other than startup completion leaves the flag false.
            core.HandleNotification(ViewNotification(RT_ClientServerInterface.Consts.cDisplaySettingsChanged));
            Assert.False(core.IsApplicationStarted);

            core.HandleNotification(ViewNotification(RT_ClientServerInterface.Consts.cApplicationStartupComplete));
            Assert.True(core.IsApplicationStarted);
        }

        [Fact]
        public void A_document_section_that_ends_the_project_file_is_read()
        {
            // Document2 is the last section and has no header after it, so both documents must
            // still be collected. The resolver turns each DocumentPath into a key such as
            // "/h/B.LdrDoc".
            var documents = Melnotro.Har.Core.Project.PrjHarnessContent.Create(new[]
            {
                "[Design]", "Version=1.0",
                "[Document1]", "DocumentPath=A.WirDoc", "DocumentUniqueId=AAAA",
                "[Document2]", "DocumentPath=B.LdrDoc", "DocumentUniqueId=BBBB",
            }, path => "/h/" + path).CollectDocumentsOptions();

            Assert.Equal(2, documents.GetAll().Count);
            // Documents are looked up by the resolved path, not by the path written in the file.
            Assert.Equal("BBBB", documents.GetOrDefault("/h/B.LdrDoc").DocumentUniqueId);
        }

        private static ViolationAdapter Violation(TErrorLevel level, TErrorKind kind) =>
            new ViolationAdapter(Guid.NewGuid(), HostObject.Of<IViolationBase>(new Dictionary<string, Func<object[], object>>
            {
                ["get_ErrorLevel"] = _ => level,
                ["get_ErrorKind"] = _ => kind,
            }), null, null);

        /// <summary>
        /// The handler for DM_Parameters ignores its index argument and always returns the one
        /// parameter, which suits a net whose DM_ParameterCount is 1.
        /// </summary>
        private static INet NetSuppressing(string errorKindText) =>
            HostObject.Of<INet>(new Dictionary<string, Func<object[], object>>
            {
                ["DM_ParameterCount"] = _ => 1,
                ["DM_Parameters"] = _ => HostObject.Of<IParameter>(new Dictionary<string, Func<object[], object>>
                {
                    ["DM_Name"] = _ => "errorkindsettosuppress",
                    ["DM_Value"] = _ => errorKindText,
                }),
            });

        [Fact]
        public void A_violation_is_suppressed_by_a_related_net_naming_its_error_kind()
        {
            var kind = TErrorKind.eError_OffGridObject;
            var violation = Violation(TErrorLevel.eErrorLevelError, kind);

            // A net naming a different error kind does not suppress the off-grid violation.
            violation.DM_AddRelatedObject(NetSuppressing(RT_Workspace.Consts.cErrorKindStrings[TErrorKind.eError_OffDocumentObject]));
            Assert.False(violation.DM_IsSuppressed());

            // The matching kind in upper case suppresses it, so the kind text is compared without
            // regard to case.
            violation.DM_AddRelatedObject(NetSuppressing(RT_Workspace.Consts.cErrorKindStrings[kind].ToUpperInvariant()));
            Assert.True(violation.DM_IsSuppressed());
        }

        [Fact]
        public void Violations_order_by_error_level_before_kind()
        {
            var warning = Violation(TErrorLevel.eErrorLevelWarning, TErrorKind.eError_OffDocumentObject);
            var error = Violation(TErrorLevel.eErrorLevelError, TErrorKind.eError_OffGridObject);

            // The warning sorts before the error, and CompareTo agrees in both directions.
            Assert.True(warning.CompareTo(error) < 0);
            Assert.True(error.CompareTo(warning) > 0);
        }
    }
}
