/*
 * Drives the rules and violations panel view model against a board made of stub host objects. Rule
 * and Violation build stub rules and violations. The board hands out the rules through an iterator
 * and counts them per kind, and the global client finds the PCB server only under the name PCB.
 * The test sends a full update notification, shows the panel and reads the lists, then changes the
 * selected rule class through the selection command. DXP.GlobalVars.Client is process-wide, so
 * Dispose clears it after each test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.PCB.DocumentViews.RulesAndViolationsPanel.Models;
using Melnotro.PCB.DocumentViews.RulesAndViolationsPanel.ViewModels;
using Melnotro.Tests.GalroZo;
using PCBInterfaces;
using RT_ClientServerInterface;
using RT_PCB;
using Xunit;
using Answers = System.Collections.Generic.Dictionary<string, System.Func<object[], object>>;

namespace Melnotro.Tests.PcbDocumentViews
{
    /// <summary>
    /// The rules and violations panel's lists, as the host's board notifications fill them (Mono has
    /// no WPF: the entry, which makes the panels' views, cannot even be made here).
    /// </summary>
    public class RulesAndViolationsPanelTests : IDisposable
    {
        /// <summary>
        /// xUnit disposes the test class after each test, so the client stub never outlives its
        /// test.
        /// </summary>
        public void Dispose() => DXP.GlobalVars.Client = null;

        /// <summary>
        /// Only the description text and the waived flag are answered.
        /// </summary>
        private static IPCB_Violation Violation(string text, bool waived) =>
            HostObject.Of<IPCB_Violation>(new Answers { ["GetState_DescriptorString"] = a => text, ["GetState_IsWaived"] = a => waived });

        /// <summary>
        /// Violations_IsAssigned is false for a rule without violations, and Violations_At reads
        /// the index from its first argument.
        /// </summary>
        private static IPCB_Rule Rule(string name, TRuleKind kind, params IPCB_Violation[] violations) =>
            HostObject.Of<IPCB_Rule2>(new Answers
            {
                ["GetState_Name"] = a => name,
                ["GetState_RuleKind"] = a => kind,
                ["Violations_IsAssigned"] = a => violations.Length > 0,
                ["Violations_Count"] = a => violations.Length,
                ["Violations_At"] = a => violations[(int)a[0]],
            }, typeof(IPCB_Primitive3));

        [Fact]
        public void TheRuleClassesListTheKindsWithRulesAndTheRulesAndViolationsFollowTheSelectedClass()
        {
            var rules = new List<IPCB_Rule>
            {
                Rule("Clearance", TRuleKind.eRule_Clearance, Violation("gap", false), Violation("gap waived", true)),
                Rule("Width", TRuleKind.eRule_MaxMinWidth),
            };
            // The cursor is shared by both iterator answers; First resets it to 0.
            int next = 0;
            var iterator = HostObject.Of<IPCB_BoardIterator>(new Answers
            {
                ["FirstPCBObject"] = a => rules[next = 0],
                ["NextPCBObject"] = a => ++next < rules.Count ? rules[next] : null,
            });
            // SortedRules_Count counts the rules of the kind passed as its argument: 1 for
            // clearance, 1 for width and 0 for any other kind.
            var board = HostObject.Of<IPCB_Board4>(new Answers
            {
                ["SortedRules_Count"] = a => rules.Count(r => r.GetState_RuleKind() == (TRuleKind)a[0]),
                ["BoardIterator_Create"] = a => iterator,
                ["GetState_RuleSetManager"] = a => HostObject.Of<IPCB_RuleSetManager>(new Answers()),
            });
            var pcb = HostObject.Of<IServerModule>(new Answers { ["GetProcessControl"] = a => new DXP.ProcessControl() }, typeof(IPCB_ServerInterface));
            // Any other server name gets null.
            DXP.GlobalVars.Client = HostObject.Of<IClient>(new Answers { ["GetServerModuleByName"] = a => (string)a[0] == "PCB" ? pcb : null });
            // The document answers GetIBoard with the stub board; HostObject.Of also receives
            // IPCBDocumentInterface here.
            var document = HostObject.Of<IServerDocument>(new Answers { ["GetIBoard"] = a => board }, typeof(IPCBDocumentInterface));

            var viewModel = new PCBRulesAndViolationsPanelViewModel(new DXP.ServerDocumentReference(document));
            // A board update while the panel is hidden fills the lists once it is shown.
            viewModel.ReceiveNotification(HostObject.Of<INotification>(
                new Answers { ["GetCode"] = a => PCBViewNotificationsInterface.Consts.cViewNotification_FullUpdate }, typeof(PCBViewNotificationsInterface.IViewNotification_NoParameter)));
            viewModel.VisibleChanged(true);

            // The board row (all rules) first, then each kind that has rules; the board row is selected.
            Assert.Equal(new TRuleKind?[] { null, TRuleKind.eRule_Clearance, TRuleKind.eRule_MaxMinWidth }, viewModel.RuleKindList.Select(c => c.RuleKind));
            Assert.Equal(new[] { "Clearance", "Width" }, viewModel.RuleList.Select(r => r.Name));
            // The clearance rule's two violations are split by their waived flag: gap goes here
            // and gap waived goes to the waived list below.
            Assert.Equal(new[] { "gap" }, viewModel.ViolationList.Select(v => v.Description));
            Assert.Equal(new[] { "gap waived" }, viewModel.WaivedViolationList.Select(v => v.Description));
            Assert.True(viewModel.HasWaivedViolations);

            // The selection is replaced, not added to, before the command runs.
            viewModel.SelectedRuleClasses.Clear();
            // Index 2 is the width row, because index 0 is the board row and 1 the clearance row.
            viewModel.SelectedRuleClasses.Add(viewModel.RuleKindList[2]);
            viewModel.SelectionChangedCommand.Execute(GridTypes.RuleClasses);

            Assert.Equal(new[] { "Width" }, viewModel.RuleList.Select(r => r.Name));
            // The width rule has no violations, so both violation lists end up empty.
            Assert.Empty(viewModel.ViolationList);
            Assert.False(viewModel.HasWaivedViolations);
        }
    }
}
