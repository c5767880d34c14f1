/*
 * Checks the DesignReuse helpers. One maps a content type GUID to a reuse model kind and to a tree
 * item type. The other encodes a snippet's revision description as base64 after cutting it to
 * length.
 */
using System;
using System.Text;
using Melnotro.DesignReuse.Contracts;
using Melnotro.DesignReuse.Contracts.Enums;
using RT_ClientServerInterface;
using Xunit;

namespace Melnotro.Tests.DesignReuseContracts
{
    /// <summary>
    /// The content types a reuse item is sorted by, and the description a snippet is released with.
    /// </summary>
    public class DesignReuseUtilsTests
    {
        [Fact]
        public void Content_types_give_the_model_kind_and_tree_item_type()
        {
            const string managedSheet = "CB55DA5A-E317-11DF-B822-12313F0024A2";
            const string pcbSnippet = "4c32a6fb-76e4-4546-9f6e-f7c2a6a7b4a2";
            // The GUIDs are passed in both upper and lower case, and both are recognised.
            Assert.Equal(TReuseModelKind.SchSnippet, Utils.GetReuseModelKindByContentTypeGuid(managedSheet));
            Assert.Equal(TReuseModelKind.PCBSnippet, Utils.GetReuseModelKindByContentTypeGuid(pcbSnippet));
            // A null GUID maps to None rather than throwing.
            Assert.Equal(TReuseModelKind.None, Utils.GetReuseModelKindByContentTypeGuid(null));

            Assert.Equal(TreeItemType.ManagedSchSheet, Utils.GetTreeItemTypeByContentTypeGuid(managedSheet));
            Assert.Equal(TreeItemType.ReuseBlock, Utils.GetTreeItemTypeByContentTypeGuid("E9AD78C4-DF30-4278-A945-7C2E422802EA"));
            // The tree item lookup throws a plain Exception for a GUID it does not know, unlike
            // the model kind lookup, which has None to return.
            Assert.Throws<Exception>(() => Utils.GetTreeItemTypeByContentTypeGuid("00000000-0000-0000-0000-000000000000"));
        }

        [Fact]
        public void Snippet_description_is_cut_to_255_characters_before_base64()
        {
            // The 300-character text is cut to its first 255 characters before being encoded as
            // UTF-8 base64.
            string encoded = Utils.GetBase64ItemRevisionDescription(new string('a', 300));
            Assert.Equal(new string('a', 255), Encoding.UTF8.GetString(Convert.FromBase64String(encoded)));
            // Null gives an empty string rather than an exception.
            Assert.Equal(string.Empty, Utils.GetBase64ItemRevisionDescription(null));
        }
    }
}
