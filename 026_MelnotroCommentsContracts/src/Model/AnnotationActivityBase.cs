/*
 * Holds the state shared by comment-like activities: author and editor profiles, timestamps, a
 * list of content blocks and a property dictionary. CreatedBy and ModifiedBy read the profiles'
 * UserID and are null while no profile is set. Content is replaced through SetContent or
 * SetTextContent. CopyFrom layers these fields over the base copy so that derived types can chain
 * it.
 */
using System;
using System.Collections.Generic;

namespace Melnotro.Comments.Contracts.Model
{
    public abstract class AnnotationActivityBase : BaseCommentObject
    {
        public UserProfileInfo CreatedByUserInfo { get; set; }
        public UserProfileInfo ModifiedByUserInfo { get; set; }
        public string CreatedBy => CreatedByUserInfo?.UserID;
        public string ModifiedBy => ModifiedByUserInfo?.UserID;

        public DateTime CreatedAt { get; set; }
        public DateTime ModifiedAt { get; set; }

        public AnnotationItemsList<ContentBlockModel> Content { get; } = new AnnotationItemsList<ContentBlockModel>();
        public AnnotationPropertiesDictionary Properties { get; } = AnnotationPropertiesDictionary.Create();

        /// <summary>
        /// Only mentions inside the first paragraph block are returned; without a paragraph block
        /// the result is an empty array, not null.
        /// </summary>
        public IEnumerable<MentionContentBlockModel> GetMentions()
        {
            return Content.FirstOrDefault<ParagraphContentBlockModel>()?.Content.GetItems<MentionContentBlockModel>()
                            ?? System.Array.Empty<MentionContentBlockModel>();
        }

        public void SetContent(IEnumerable<ContentBlockModel> content)
        {
            Content.Clear();
            Content.Add(content);
        }

        public void SetTextContent(string text)
        {
            Content.RemoveAll<ParagraphContentBlockModel>();
            Content.Add(ContentBlockModel.CreateParagraph(text));
        }

        public override bool CopyFrom(BaseCommentObject source)
        {
            // A false base result, which means copying onto itself, stops here before Content or
            // Properties are cleared.
            if (!base.CopyFrom(source)) return false;
            if (source is AnnotationActivityBase annotationSource)
            {
                CreatedByUserInfo = annotationSource.CreatedByUserInfo;
                ModifiedByUserInfo = annotationSource.ModifiedByUserInfo;
                CreatedAt = annotationSource.CreatedAt;
                ModifiedAt = annotationSource.ModifiedAt;
                SetContent(annotationSource.Content.GetItems());
                // Clearing first means keys found only in this object do not survive the copy, so
                // the properties end up as the source's.
                Properties.Clear();
                Properties.UnionWith(annotationSource.Properties.ToDictionary());
            }

            return true;
        }
    }
}
