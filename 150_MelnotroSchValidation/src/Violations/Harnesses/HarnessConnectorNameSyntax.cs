using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Interfaces.Design;
using RT_Workspace;
using System;
using System.Collections.Generic;

namespace Melnotro.Sch.Validation.Violations.Harnesses
{
    public class HarnessConnectorNameSyntax : SchViolation
    {
        private readonly HarnessConnector harnessConnector;
        private readonly SyntaxErrorKind kind;

        public HarnessConnectorNameSyntax(TErrorKind errorKind, HarnessConnector harnessConnector, SyntaxErrorKind kind) :
                base(errorKind, TConnectionCode.CC_NoReport, TConnectionCode.CC_NoReport)
        {
            this.harnessConnector = harnessConnector;
            this.kind = kind;
        }

        public override string Description()
        {
            // Any kind without a case throws rather than producing a message, so each new
            // SyntaxErrorKind value needs its own case here.
            switch (kind)
            {
                case SyntaxErrorKind.eEmpty:
                    return "Harness Connector Type cannot be blank";

                case SyntaxErrorKind.eIllegalCharacter:
                    return "Harness Connector Type " + harnessConnector.GetHarnessType() + " should not contain these characters [ ] { } . :";

                default:
                    throw new ArgumentOutOfRangeException($"Unhandled value for syntax error kind: {kind}");
            }
        }

        /// <summary>
        /// Returns the path of the sheet where this violation was thrown.
        /// </summary>
        public override string DocumentPath()
        {
            return harnessConnector.GetSchematicFilePath();
        }

        /// <summary>
        /// Returns all the objects that are affected by this violation, in the order by which they
        /// appear in the constructor.
        /// </summary>
        public override IEnumerable<ICoreObject> AffectedObjects
        {
            get
            {
                yield return harnessConnector;
            }
        }

        /// <summary>
        /// Serves to store the violations sorted already by the atributes defined
        /// </summary>
        protected override string OrderByValue => harnessConnector.GetName() + kind.ToString() + harnessConnector.Location.ToString();

        public enum SyntaxErrorKind
        {
            /// <summary>
            /// The harness connector has an empty Harness Type string.
            /// </summary>
            eEmpty,
            /// <summary>
            /// The harness connector has an illegal character in the Harness Type string.
            /// </summary>
            eIllegalCharacter
        }
    }
}
