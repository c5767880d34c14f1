/*
 * Loads an xNet class from its DTO through ConstraintxNetClass.CreateFromDto and checks that a
 * constraint whose scope already reads InxNetClass inside parentheses comes back with exactly the
 * same scope text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Core.Constraints;
using Xunit;

namespace Melnotro.Tests.SchCore
{
    /// <summary>
    /// An xNet class constraint loaded by the schematic core (139): a scope that already names an
    /// xNet class is kept as it is.
    /// </summary>
    public class ConstraintxNetClassMendTests
    {
        [Fact]
        public void A_scope_naming_an_xNet_class_inside_parentheses_is_loaded_unchanged()
        {
            // Every list besides Constraints is given empty, and the one constraint names the
            // class by the same name, HS, that the DTO gives it.
            var dto = new Sch.Core.Constraints.Dto.ConstraintxNetClass
            {
                Id = Guid.NewGuid().ToString(),
                Name = "HS",
                Constraints = new List<Sch.Core.Constraints.Dto.Constraint>
                {
                    new Sch.Core.Constraints.Dto.Constraint { Id = Guid.NewGuid().ToString(), Kind = 2, Scope1Expression = "(InxNetClass('HS'))", Attributes = "" }
                },
                ConstraintsEx = new List<Sch.Core.Constraints.Dto.Constraint>(),
                ConstraintSets = new List<Guid>(),
                ConstraintxNets = new List<Sch.Core.Constraints.Dto.ConstraintBase>()
            };

            var xNetClass = ConstraintxNetClass.CreateFromDto(dto);

            // Single fails the test unless exactly one constraint was loaded, and the scope must
            // match character for character, parentheses included.
            Assert.Equal("(InxNetClass('HS'))", xNetClass.Constraints.Single().Scope1Expression);
        }
    }
}
