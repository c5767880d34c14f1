/*
 * Tests the WCF part catalog contract types. ParameterFaultException builds its fault reason from
 * an operation name and a message, and its ToString returns only the message. PartChoice.Clone
 * produces an independent object in which every data member is copied.
 */
using System;
using PartCatalog.Contracts.Data;
using PartCatalog.Contracts.Fault;
using Xunit;

namespace Melnotro.Tests.PartCatalogContracts
{
    /// <summary>
    /// The WCF part catalog contracts: how a parameter fault reads, and that a cloned part choice
    /// keeps every data member.
    /// </summary>
    public class PartCatalogContractsTests
    {
        [Fact]
        public void A_parameter_fault_gives_operation_and_message_as_reason_and_the_message_as_text()
        {
            // ParameterFault takes the message first and the operation second, yet the reason
            // reads operation, then " - ", then message.
            var fault = new ParameterFaultException(new ParameterFault("Guid is empty", "UpsertPartSource"));
            // The string-only constructor fills in "Checking parameters" as the operation.
            var defaulted = new ParameterFaultException("Page size too big");

            Assert.Equal("UpsertPartSource - Guid is empty", fault.Reason.ToString());
            // ToString returns the bare message without the operation prefix.
            Assert.Equal("Guid is empty", fault.ToString());
            Assert.Equal("Checking parameters - Page size too big", defaulted.Reason.ToString());
        }

        [Fact]
        public void A_cloned_part_choice_is_a_separate_copy_of_every_data_member()
        {
            var choice = new PartChoice
            {
                Guid = "P1", ComponentGuid = "C1", ComponentRevisionGuid = "R1", CreateDate = new DateTime(2024, 5, 6),
                PartSourceGuid = "S1", PartId = "I1", Mpn = "M1", ManufacturerName = "Maker", Description = "D", Type = 2, Rank = 3
            };

            // Clone returns object, so the result is cast back to PartChoice.
            var clone = (PartChoice)choice.Clone();
            // Changing the clone is how the test shows the original does not share state with it.
            clone.Mpn = "changed";

            Assert.Equal("M1", choice.Mpn);
            // Every member except Mpn is compared, because the clone's Mpn was just changed.
            Assert.Equal(new object[] { "P1", "C1", "R1", new DateTime(2024, 5, 6), "S1", "I1", "Maker", "D", 2, 3 },
                new object[] { clone.Guid, clone.ComponentGuid, clone.ComponentRevisionGuid, clone.CreateDate, clone.PartSourceGuid, clone.PartId, clone.ManufacturerName, clone.Description, clone.Type, clone.Rank });
        }
    }
}
