/*
 * Records one compilation violation: its kind, level, detail, two connection codes, the objects it
 * relates to, and whether it is suppressed. The descriptor text is taken from the workspace
 * error-kind table once, in the constructor. Suppression starts from the constructor argument and
 * can only be switched on, when a related net carries an ErrorKindSetToSuppress parameter naming
 * this violation's kind. DM_AddToViolationManager hands the instance to the violations manager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Compilation.AdaptersUtils;
using Melnotro.Sch.Compilation.Validation;
using Melnotro.Sch.SignalCreator.Model;
using RT_ClientServerInterface;
using RT_Workspace;
using InterfacesValidation = Melnotro.Sch.Interfaces.Validation;

namespace Melnotro.Sch.Compilation.Adapters
{
    public class ViolationAdapter : BaseAdapter, IViolation
    {
        private readonly IDocument document;
        private readonly InterfacesValidation.IViolationsManager violationsManager;
        private readonly TErrorKind errorKind;
        private readonly TErrorLevel errorLevel;
        private readonly string descriptor;
        private readonly string detail;
        private readonly TConnectionCode code1;
        private readonly TConnectionCode code2;
        private bool isSuppressed;
        private List<ViolationItem> ViolationItems { get; } = new List<ViolationItem>();

        public ViolationAdapter(Layer3Id id,
            IDocument document,
            InterfacesValidation.IViolationsManager violationsManager,
            TErrorKind errorKind,
            TErrorLevel errorLevel,
            string detail,
            TConnectionCode code1,
            TConnectionCode code2,
            bool isSuppressed = false) : base(id)
        {
            this.document = document;
            this.violationsManager = violationsManager;
            this.errorKind = errorKind;
            this.errorLevel = errorLevel;
            // Indexes the error-kind string table by errorKind; both descriptor getters return
            // this value.
            this.descriptor = RT_Workspace.Consts.cErrorKindStrings[errorKind];
            this.detail = detail;
            this.code1 = code1;
            this.code2 = code2;
            this.isSuppressed = isSuppressed;
        }

        internal override IDMObjectType ObjectType() => IDMObjectType.eViolation;

        public override string DM_LongDescriptorString() => this.descriptor;

        public override IDocument DM_OwnerDocument() => this.document;

        public override TWorkspaceObjectId DM_ObjectKind() => TWorkspaceObjectId.eIdViolation;

        public TErrorKind DM_ErrorKind() => this.errorKind;

        public TErrorLevel DM_ErrorLevel() => this.errorLevel;

        /// <summary>
        /// Every violation built here reports the compiling stage.
        /// </summary>
        public TCompilationStage DM_CompilationStage() => TCompilationStage.eCompilationStage_Compiling;

        public void DM_AddRelatedObject(IDMObject argAnObject)
        {
            if (argAnObject != null)
            {
                // The |= keeps suppression once set. A non-net object becomes null through the as
                // cast and never suppresses, but it is still recorded.
                this.isSuppressed |= this.IsSuppressed(argAnObject as INet);
                this.ViolationItems.Add(new ViolationItem(argAnObject));
            }
        }

        /// <summary>
        /// Unlike DM_AddRelatedObject, this path does not look at suppression parameters.
        /// </summary>
        public void AddViolationItem(ViolationItem item)
        {
            if (item != null)
            {
                this.ViolationItems.Add(item);
            }
        }

        private bool IsSuppressed(INet net)
        {
            if (net == null)
            {
                return false;
            }

            // True if any parameter of the net is named ErrorKindSetToSuppress (ignoring case) and
            // its value parses to this violation's kind. A null value is parsed as an empty
            // string, and an unparsable value only fails that one parameter.
            return UDMUtils.GetObjects<IParameter>(net.DM_ParameterCount(), net.DM_Parameters)
                .Any(p =>
                {
                    if ("ErrorKindSetToSuppress".Equals(p.DM_Name(), StringComparison.OrdinalIgnoreCase))
                    {
                        if (Melnotro.Sch.Base.Utils.BasicTypes.TryGetErrorKind(p.DM_Value() ?? string.Empty, out TErrorKind errorKind))
                        {
                            return errorKind == this.errorKind;
                        }
                    }

                    return false;
                });
        }

        public int DM_RelatedObjectCount() => this.ViolationItems.Count;

        public IDMObject DM_RelatedObjects(int argIndex) => this.ViolationItems[argIndex].RelatedObject;

        public string DM_DescriptorString() => this.descriptor;

        public string DM_DetailString() => this.detail;

        public TConnectionCode DM_ConnectionCode1() => this.code1;

        public TConnectionCode DM_ConnectionCode2() => this.code2;

        public bool DM_IsSuppressed() => this.isSuppressed;

        /// <summary>
        /// Each call hands this same instance to AddViolation; the result is true regardless.
        /// </summary>
        public bool DM_AddToViolationManager()
        {
            this.violationsManager.AddViolation(this);
            return true;
        }
    }
}
