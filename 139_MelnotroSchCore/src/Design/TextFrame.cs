/*
 * Wraps a text frame's data and reports the links found in its text.
 */
using System.Collections.Generic;
using Melnotro.Sch.DataModel.EngineObjects.Utils.TextReference;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using RT_Workspace;

namespace Melnotro.Sch.Core.Design
{
    public class TextFrame : BaseObject
    {
        public new ISchDataTextFrame SchData => base.SchData as ISchDataTextFrame;

        public TextFrame(Layer2Id id) : base(id)
        {
        }

        public TextFrame(TextFrame textFrame) : base(textFrame)
        {
        }

        public override void Accept(IObjectVisitor visitor)
        {
            if (visitor is ISchObjectVisitor schVisitor)
                schVisitor.Visit(this);
        }

        /// <summary>
        /// Delegates to TextObjectParser.NeedParsing on the current text.
        /// </summary>
        public bool HasAnyLinks() => TextObjectParser.NeedParsing(SchData.GetText());

        public IReadOnlyDictionary<TWorkspaceObjectId, int> GetLinksCountByObjectId()
        {
            // When the data has no per-object counts, this returns one entry under the default key
            // that holds the total link count from TextObjectParser.
            return SchData.GetReferencesByObjectId()
                ?? new Dictionary<TWorkspaceObjectId, int> { { default, TextObjectParser.GetLinksCount(SchData) } };
        }
    }
}
