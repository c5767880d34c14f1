/*
 * Checks the thread model's rules. A thread's kind is stored as upper-case text in its viewer
 * binding and read back ignoring case. Extra properties are split between the document binding and
 * the thread's own properties. Document identities match by id, then by name. Graphical threads
 * and general tasks differ in which attachments they accept, and user keys are equal on tenant id.
 */
using Melnotro.Comments.Contracts.Model;
using Rt_Comments.Interfaces;
using Xunit;

namespace Melnotro.Tests.CommentsContracts
{
    /// <summary>
    /// The thread model's rules that the comments data provider and panel rest on.
    /// </summary>
    public class CommentThreadTests
    {
        [Fact]
        public void Kind_is_kept_as_the_viewer_binding_text_and_read_back_ignoring_case()
        {
            var thread = CommentThreadGraphical.CreateNew(false);
            Assert.Equal(TCommentThreadKind.ctkUnknown, thread.Kind);

            thread.Kind = TCommentThreadKind.ctkArea;
            Assert.Equal("AREA", thread.ViewerBinding.Type);

            // Lower-case "object" still reads as ctkObject, and "balloon", which names no kind,
            // reads back as ctkUnknown.
            thread.ViewerBinding.Type = "object";
            Assert.Equal(TCommentThreadKind.ctkObject, thread.Kind);
            thread.ViewerBinding.Type = "balloon";
            Assert.Equal(TCommentThreadKind.ctkUnknown, thread.Kind);
        }

        [Fact]
        public void Extra_properties_go_to_the_document_binding_or_the_thread_properties()
        {
            var thread = CommentThreadGraphical.CreateNew(false);
            // DocumentName and DocumentType go to the document binding, so RelatesTo matches a
            // name that differs only in case. Reviewer goes to the thread properties.
            thread.AddOrSetExtraProperty("DocumentName", "Sheet1.SchDoc");
            thread.AddOrSetExtraProperty("DocumentType", "SCH");
            thread.AddOrSetExtraProperty("Reviewer", "ann");

            Assert.True(thread.RelatesTo(new DocumentIdentity(null, "SHEET1.schdoc", "SCH")));
            Assert.Equal("ann", thread.GetExtraProperty("Reviewer"));
            Assert.Equal("SCH", thread.GetExtraProperty("DocumentType"));
        }

        [Fact]
        public void Documents_match_by_id_then_by_name_and_BOM_only_with_BOM()
        {
            // Ids compare ignoring case and decide alone when both sides have one; when one id is
            // missing, the names decide. Two BOMs match whatever their ids, and a BOM never
            // matches a schematic.
            Assert.True(new DocumentIdentity("ID-1", "A.SchDoc", "SCH").IsTheSameAs(new DocumentIdentity("id-1", "B.SchDoc", "SCH")));
            Assert.False(new DocumentIdentity("ID-1", "A.SchDoc", "SCH").IsTheSameAs(new DocumentIdentity("ID-2", "A.SchDoc", "SCH")));
            Assert.True(new DocumentIdentity("ID-1", "A.SchDoc", "SCH").IsTheSameAs(new DocumentIdentity(null, "a.schdoc", "SCH")));
            Assert.False(DocumentIdentity.Undefined.IsTheSameAs(DocumentIdentity.Undefined));
            Assert.True(new DocumentIdentity("X", null, "BOM").IsTheSameAs(new DocumentIdentity("Y", null, "BOM")));
            Assert.False(new DocumentIdentity("X", "A", "BOM").IsTheSameAs(new DocumentIdentity("X", "A", "SCH")));
        }

        [Fact]
        public void A_graphical_thread_takes_drawings_and_a_general_task_does_not()
        {
            Assert.True(CommentThreadGraphical.CreateNew(false).Supports(AttachmentType.Drawing));
            Assert.True(CommentThreadGraphical.CreateNew(false).Supports(AttachmentType.Screenshot));
            Assert.False(GeneralTaskThread.CreateNew().Supports(AttachmentType.Drawing));
        }

        [Fact]
        public void User_keys_that_match_on_their_tenant_id_are_one_key_in_a_set()
        {
            // Both equality and hash code must go by tenant id ignoring case, so T-1 and t-1 meet
            // despite different mail, and adding another T-1 key returns false.
            var users = new System.Collections.Generic.HashSet<UserIDKey> { new UserIDKey(null, "T-1", "ann@x.com") };

            Assert.Contains(new UserIDKey(null, "t-1", "ann.b@x.com"), users);
            Assert.False(users.Add(new UserIDKey("G-1", "T-1", null)));
        }
    }
}
