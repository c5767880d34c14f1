namespace Melnotro.Sch.Compilation
{
    /// <summary>
    /// The compilation's texts shown to the user: the constraint ECO responses (a prefix naming the
    /// object kind, the object's name, then a suffix), the directive property scopes and the system
    /// design changes' messages. Written from their names and uses (the first commit holds no resource file).
    /// </summary>
    public static class Resources
    {
        public static string NetWithNameMsgPrefix => "Net with name ";
        public static string NetClassWithNameMsgPrefix => "Net class with name ";
        public static string xNetWithNameMsgPrefix => "xNet with name ";
        public static string xNetClassWithNameMsgPrefix => "xNet class with name ";
        public static string xSignalWithNameMsgPrefix => "xSignal with name ";
        public static string xSignalClassWithNameMsgPrefix => "xSignal class with name ";
        public static string DifferentialPairWithNameMsgPrefix => "Differential pair with name ";
        public static string DifferentialPairClassWithNameMsgPrefix => "Differential pair class with name ";

        public static string AlreadyExistsMsgSuffix => " already exists";
        public static string DoesntExistMsgSuffix => " doesn't exist";
        public static string AddedToClassObjectMsgSuffix => " added to the class";

        public static string ClassObjectAddedMsg => "Class added: ";
        public static string DifferentialPairAddedMsg => "Differential pair added: ";
        public static string xSignalAddedMsg => "xSignal added: ";

        /// <summary>{0}: the rule's name.</summary>
        public static string RuleAddedMsg => "Rule {0} added";
        /// <summary>{0}: the rule's name.</summary>
        public static string RuleModifiedMsg => "Rule {0} modified";
        /// <summary>{0}: the rule's name.</summary>
        public static string RuleRemovedMsg => "Rule {0} removed";
        public static string RuleAlreadyExistsInScopeMsg => "A rule already exists in this scope";
        public static string RuleDoesntExistInScopeMsg => "No rule exists in this scope";
        public static string RuleScopeDoesntExist => "The rule's scope doesn't exist";

        /// <summary>{0}: the constraint manager data kind, {1}: its name.</summary>
        public static string ConstraintManagerDataAddedMsg => "{0} {1} added";
        /// <summary>{0}: the constraint manager data kind, {1}: its name.</summary>
        public static string ConstraintManagerDataModifiedMsg => "{0} {1} modified";
        /// <summary>{0}: the constraint manager data kind, {1}: the rule's name.</summary>
        public static string ConstraintManagerDataMissingMsg => "{0} of rule {1} is missing";
        public static string ConstraintManagerDataUnrecognisedMsg => "Unrecognised constraint manager data";

        public static string ModifyClearancesMatrixMissingNetClassMsg => "Clearances matrix: net class missing";
        public static string ModifySameClearancesMatrixMissingScope => "Clearances matrix: scope missing";

        public static string DirectiveProperties_Net => "Net";
        public static string DirectiveProperties_NetClass => "Net Class";
        public static string DirectiveProperties_DifferentialPair => "Differential Pair";
        public static string DirectiveProperties_DifferentialPairClass => "Differential Pair Class";

        /// <summary>{0}: the hardware component's designator.</summary>
        public static string ChooseComponentThatShouldImplementHardwareComponentMsg => "Choose the component that should implement hardware component {0}";
        /// <summary>{0}: the hardware component's reference designator.</summary>
        public static string UnableToFindComponentImplementingRelatedHardwareComponentMsg => "Unable to find the component implementing hardware component {0}";
        /// <summary>{0}: the pin's designator.</summary>
        public static string UnableToFindPinWithMatchingDesignatorMsg => "Unable to find a pin with designator {0}";
    }
}
