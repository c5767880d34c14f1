/*
 * Converts between stored annotation models and in-memory comment threads, in both directions.
 * CreateThread builds a thread from an annotation: it picks a task thread or a graphical thread
 * from the bindings, fills properties from the metadata, reads a key/value string from the viewer
 * binding, and then appends an optional task description comment followed by the annotation's
 * comments. UpdateCommentThreadAnnotationData goes the other way: it writes the thread's data
 * string into the viewer binding and its drawings and screenshot into attachments. For graphical
 * threads, drawings come from a drawing attachment first, and a legacy serialized-data string is
 * read only when that attachment yielded none.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Rt_Comments.Interfaces;
using Basic;
using System.Drawing;
using Melnotro.Comments.Contracts.Model;
using Melnotro.Comments.DataProvider.Serialization.JSONs;
using Melnotro.Comments.Helpers;
using Melnotro.Comments.Utils;
using Melnotro.Sdk.DxpAppServer.Contracts.LwTasks.Enum;
using Newtonsoft.Json;

namespace Melnotro.Comments.DataProvider.Serialization
{
    internal static class CommentsFactory
    {
        /// <summary>
        /// Returns null for null input. Both thread kinds get the same base properties, data,
        /// bindings and attachments. Only graphical threads parse drawings and coordinates, and
        /// that happens inside CreateGraphicalThread.
        /// </summary>
        internal static CommentThread CreateThread(this AnnotationModel annotation)
        {
            if (annotation == null)
                return null;
            
            // The first viewer binding's Data holds the key/value string that GetThreadDataString
            // produces. When there is no viewer binding, null is passed to the parser.
            var viewerProperties = ParameterUtils.ParseParametersStateString(annotation.Bindings.GetItems<ViewerBindingModel>().FirstOrDefault()?.Data);
            bool IsGraphical = annotation.Bindings.FirstOrDefault<DocumentBindingModel>() != null;
            bool HasTask = annotation.Bindings.FirstOrDefault<TaskBindingModel>()?.Id != null;
            // Example: an annotation bound to a document and to a task with an Id counts as
            // graphical, so IsTask is false and it still becomes a CommentThreadGraphical. Only a
            // task binding with no document binding yields a GeneralTaskThread.
            bool IsTask = !IsGraphical && HasTask;
            CommentThread thread = IsTask
                ? CreateGeneralTaskThread()
                : CreateGraphicalThread(annotation, viewerProperties);
            thread.SourceMetadata = annotation.SourceMetadata;
            thread.SetBasePropertiesFrom(annotation);
            thread.SetBaseThreadDataFrom(viewerProperties);
            // Bindings must be copied before the task check below, because thread.TaskBinding is
            // read from them.
            thread.Bindings.Add(annotation.Bindings.GetItems());
            thread.Attachments.Add(annotation.Attachments.GetItems());

            // Extract task information
            var summary = thread.TaskBinding?.Summary?.ToString();
            // Because && binds tighter than ||, this reads as (non-graphical task with a summary)
            // OR (any task whose source is Melnotro). A graphical Melnotro task therefore also
            // gets a description comment, even with an empty summary.
            if (IsTask && !string.IsNullOrEmpty(summary) || HasTask && thread.TaskBinding.Source == TaskProvider.LwTask)
            {
                var taskBinding = thread.TaskBinding;
                // This synthetic comment carries the annotation's own metadata and an empty id, so
                // it cannot be matched to a stored comment. The task summary becomes its text and
                // the task description is kept in its Properties.
                var descriptionComment = new Comment
                {
                    CreatedAt = annotation.Metadata.CreatedAt,
                    CreatedByUserInfo = annotation.Metadata.CreatedBy,
                    ModifiedAt = annotation.Metadata.UpdatedAt,
                    ModifiedByUserInfo = annotation.Metadata.UpdatedBy,
                    Id = StrictIDFactory.Empty<CommentID>(), // No real DB comment here
                    ThreadId = annotation.Id
                };
                descriptionComment.SetTextContent(summary);

                descriptionComment.Properties["Description"] = taskBinding.Description;
                // It is added before the activity comments below, so it precedes them.
                thread.AddComment(descriptionComment);
            }

            // Activity comments with no content blocks are dropped. The Select is lazy, so each
            // comment is built only as AddRangeComments enumerates it.
            var comments = annotation.Activities.GetItems<AnnotationCommentModel>().Where(comment => comment.Content.Any())
                                     .Select(comment => CreateComment(comment, annotation.Id));
            thread.AddRangeComments(comments);

            return thread;
        }

        /// <summary>
        /// Copies the id, metadata and content blocks of one stored comment and ties it to the
        /// given thread id.
        /// </summary>
        public static Comment CreateComment(AnnotationCommentModel annotationComment, AnnotationID threadId)
        {
            var comment = new Comment
            {
                Id = annotationComment.Id,
                CreatedAt = annotationComment.Metadata.CreatedAt,
                CreatedByUserInfo = annotationComment.Metadata.CreatedBy,
                ModifiedAt = annotationComment.Metadata.UpdatedAt,
                ModifiedByUserInfo = annotationComment.Metadata.UpdatedBy,
                ThreadId = threadId
            };
            comment.Content.Add(annotationComment.Content.GetItems());

            return comment;
        }

        /// <summary>
        /// Unlike CreateComment, this sets only the id and the content; metadata and thread id stay
        /// at their defaults.
        /// </summary>
        public static Comment CreateAnnotationComment(CommentID commentId, AnnotationItemsList<ContentBlockModel> commentContent)
        {
            var comment = new Comment
            {
                Id = commentId,
            };
            comment.Content.Add(commentContent.GetItems());

            return comment;
        }

        /// <summary>
        /// Graphical threads add their object id and both rectangles to the base keys.
        /// ParameterUtils then joins the dictionary into the string stored in the viewer binding's
        /// Data, which CreateThread parses back.
        /// </summary>
        public static string GetThreadDataString(this CommentThread commentThread)
        {            
            var data = new Dictionary<string, string>();
            data.CopyBaseThreadDataFrom(commentThread);
            if (commentThread is CommentThreadGraphical graphicalThread)
                data.CopyGraphicalThreadDataFrom(graphicalThread);

            return ParameterUtils.JoinParametersIntoString(data);
        }

        /// <summary>
        /// Mutates the thread's own bindings and attachments to reflect its current state. A
        /// repeated call reuses the binding and attachments created earlier instead of adding new
        /// ones.
        /// </summary>
        public static void UpdateCommentThreadAnnotationData(this CommentThread commentThread)
        {
            var binding = commentThread.ViewerBinding;
            if (binding == null)
            {
                binding = new ViewerBindingModel();
                commentThread.Bindings.Add(binding);
            }
            // The data string is rebuilt on every call and replaces the binding's previous Data.
            binding.Data = commentThread.GetThreadDataString();

            var thread = commentThread as CommentThreadGraphical;

            // The is check guards the as cast, so thread is non-null whenever GetDrawingsJson is
            // called. Non-graphical threads get null and skip the drawing step.
            string json = commentThread is CommentThreadGraphical ? thread.GetDrawingsJson() : null;
            // A null or empty JSON leaves any existing drawing attachment's Source unchanged.
            if (!string.IsNullOrEmpty(json))
            {
                // Only the first Drawing attachment is looked up and overwritten, matching
                // SetGraphicalPropertiesFrom, which reads the first one back.
                var drawingAttachment = commentThread.Attachments.FirstOrDefault(item => item.AttachmentType == AttachmentType.Drawing);
                if (drawingAttachment == null)
                {
                    drawingAttachment = new AttachmentContentBlockModel()
                    {
                        Id = "drawing".ToStrictID<AttachmentID>(),
                        AttachmentType = AttachmentType.Drawing,
                        Name = "drawing",
                    };
                    commentThread.Attachments.Add(drawingAttachment);
                }

                drawingAttachment.Source = json;
            }

            // Both the flag and non-null bytes are required. Otherwise the binding's screenshot
            // flag and any existing screenshot attachment are left as they were.
            if (commentThread.IncludeDesignScreenshotImage && commentThread.DesignScreenshotImageData != null)
            {
                // bool.TrueString stores the text "True" as the binding's flag.
                binding.HasOriginalStateScreenshot = bool.TrueString;
                var screenshotAttachment = commentThread.Attachments
                    .FirstOrDefault(item => item.AttachmentType == AttachmentType.Screenshot);
                if (screenshotAttachment == null)
                {
                    // Unlike the drawing attachment, this one is created without an Id.
                    screenshotAttachment = new AttachmentContentBlockModel()
                    {
                        AttachmentType = AttachmentType.Screenshot,
                        Name = "original-screenshot"
                    };
                    commentThread.Attachments.Add(screenshotAttachment);
                }

                screenshotAttachment.Source = commentThread.DesignScreenshotImageData.ToBase64StringWithMimeType();
            }
        }

        /// <summary>
        /// Null input is treated as an empty array, which gives "data:image/png;base64," with no
        /// payload. The bytes 01 02 03 give "data:image/png;base64,AQID". The PNG type is fixed
        /// whatever the bytes contain.
        /// </summary>
        public static string ToBase64StringWithMimeType(this byte[] imageData)
        {
            return $"data:image/png;base64,{Convert.ToBase64String(imageData ?? Array.Empty<byte>())}";
        }

        static void CopyBaseThreadDataFrom(this Dictionary<string, string> data, CommentThread thread)
        {
            data["DocumentUniqueID"] = thread.DocumentUniqueId;
            data["TextAuthorGUID"] = thread.AuthorUniqueId;
            // The plain text is encoded here and decoded with DecodeCommentText in
            // SetBaseThreadDataFrom, so the two must stay paired.
            data["Text"] = thread.Content.AsPlainText().EncodeCommentText();
        }

        static void CopyGraphicalThreadDataFrom(this Dictionary<string, string> data, CommentThreadGraphical thread)
        {
            // These keys match the names SetGraphicalThreadDataFrom reads, where each group of
            // four is parsed back into one rectangle.
            data["ObjectUniqueID"] = thread.ObjectUniqueId;
            data["AreaLeft"] = thread.AreaLeft.ToString();
            data["AreaTop"] = thread.AreaTop.ToString();
            data["AreaRight"] = thread.AreaRight.ToString();
            data["AreaBottom"] = thread.AreaBottom.ToString();
            data["TextLeft"] = thread.TextLeft.ToString();
            data["TextTop"] = thread.TextTop.ToString();
            data["TextRight"] = thread.TextRight.ToString();
            data["TextBottom"] = thread.TextBottom.ToString();
        }

        static void SetBasePropertiesFrom(this CommentThread thread,  AnnotationModel annotation)
        {
            thread.Id = annotation.Id;
            thread.EntityId = annotation.EntityId;
            // A thread number of 0 means none and yields an empty string; a number of 7 yields
            // "7".
            thread.Number = annotation.Metadata.ThreadNumber == 0 ? string.Empty : annotation.Metadata.ThreadNumber.ToString();
            thread.CreatedAt = annotation.Metadata.CreatedAt;
            thread.CreatedByUserInfo = annotation.Metadata.CreatedBy;
            thread.ModifiedAt = annotation.Metadata.UpdatedAt;
            thread.ModifiedByUserInfo = annotation.Metadata.UpdatedBy;

            thread.IsResolved = GetIsResolvedStatus(annotation.Metadata.Status);
            thread.AssigneeUserInfo = annotation.Metadata.AssignedTo;

            // AddOrUpdate lets an annotation property overwrite a value already on the thread
            // under the same key.
            foreach (var item in annotation.Properties)
                thread.Properties.AddOrUpdate(item.Key, item.Value);
        }

        /// <summary>
        /// The enums are tried in order, and the first one that parses decides the answer, even
        /// when the parsed value means unresolved. Enum.TryParse also accepts any integer string,
        /// so a numeric status is judged by ThreadResolveStatus alone. A null or unmatched string
        /// gives false.
        /// </summary>
        static bool GetIsResolvedStatus(string statusString)
        {
            if (Enum.TryParse(statusString, out ThreadResolveStatus status))
                return status == ThreadResolveStatus.Resolved;
            else if (Enum.TryParse(statusString, out OpenStatus overallStatus))
                return overallStatus == OpenStatus.Closed;
            else if(Enum.TryParse(statusString, out LwTaskStatus taskStatus))
                return taskStatus == LwTaskStatus.Completed;

            return false;
        }

        static void SetGraphicalPropertiesFrom(this CommentThreadGraphical thread, AnnotationModel annotation)
        {
            // Only the first Drawing attachment is read, and Source is null when there is none.
            var source = annotation.Attachments.FirstOrDefault(attachment => attachment.AttachmentType == AttachmentType.Drawing)?.Source;
            foreach (var drawing in source.JsonParseDrawings())
                thread.AddDrawingItem(drawing);
        }

        static void SetBaseThreadDataFrom(this CommentThread thread, Dictionary<string, string> data)
        {
            // Missing keys fall back to the given defaults: an empty author, empty text and not
            // closed.
            ParameterUtils.Process(data, "TextAuthorGUID", out string authorGuid, string.Empty);
            ParameterUtils.Process(data, "Text", out string commentText, string.Empty);
            ParameterUtils.Process(data, "ThreadClosed", out bool isClosed, false);

            thread.AuthorUniqueId = authorGuid;
            thread.SetTextContent(commentText.DecodeCommentText());
            thread.IsClosed = isClosed;
        }
        static void SetGraphicalThreadDataFrom(this CommentThreadGraphical thread, Dictionary<string, string> data)
        {
            ParameterUtils.Process(data, "ObjectUniqueID", out string objectId, string.Empty);
            // Each rectangle is assembled from four keys, the same ones
            // CopyGraphicalThreadDataFrom writes.
            ParameterUtils.Process(data, "AreaLeft", "AreaTop", "AreaRight", "AreaBottom", out TCoordRect areaRect);
            ParameterUtils.Process(data, "TextLeft", "TextTop", "TextRight", "TextBottom", out TCoordRect textRect);

            thread.ObjectUniqueId = objectId;
            thread.AreaLeft = areaRect.Left;
            thread.AreaTop = areaRect.Top;
            thread.AreaRight = areaRect.Right;
            thread.AreaBottom = areaRect.Bottom;
            thread.TextLeft = textRect.Left;
            thread.TextTop = textRect.Top;
            thread.TextRight = textRect.Right;
            thread.TextBottom = textRect.Bottom;

            // While we still support the old comment format, this function handles both
            if (!thread.DrawingItems.Any())
            {
                // In CreateGraphicalThread this runs after SetGraphicalPropertiesFrom, so the
                // legacy string is read only when the drawing attachment gave no drawings.
                ParameterUtils.Process(data, "SerializedData", out string serializedData, string.Empty);
                thread.SetGraphicalThreadDataFrom(serializedData);
            }
                
        }

        static void SetGraphicalThreadDataFrom(this CommentThreadGraphical thread, string serializedData)
        {
            // An empty legacy string leaves the kind, drawings and area as they were set from the
            // key/value data.
            if (string.IsNullOrEmpty(serializedData))
                return;

            // Older Melnotro comment versions (<= 0.3.14) save the serialized state as a graphical object
            var reviewData = JsonConvert.DeserializeObject<JSONs.ReviewGraphicalObject.JSONReviewGraphicalObject>(serializedData);

            // A non-empty anchor makes this an object thread pinned to that id, overriding the
            // ObjectUniqueID read from the key/value data.
            if (!string.IsNullOrEmpty(reviewData.Anchor))
            {
                thread.ObjectUniqueId = reviewData.Anchor;
                thread.Kind = TCommentThreadKind.ctkObject;
            }

            // Otherwise a thread whose kind is still unknown becomes an area thread.
            if (thread.Kind == TCommentThreadKind.ctkUnknown)
                thread.Kind = TCommentThreadKind.ctkArea;

            // Without vertices there is nothing to draw, and no bounds are inferred.
            if (reviewData.Vertices == null)
                return;

            foreach (var verticestArray in reviewData.Vertices)
            {
                var vertices = verticestArray.Select(v => new Point(v.X, v.Y));
                // Each vertex array becomes one large red polyline.
                var polyline = new PolylineDrawingItem(vertices)
                {
                    LineSize = TDrawingLineSize.dlsLarge,
                    Color = Color.Red,
                };

                thread.AddDrawingItem(polyline);
            }

            // Inference runs only when all four area values are zero. At this point DrawingItems
            // holds just the polylines added above, because this method is reached only when the
            // thread had no drawings.
            if(thread.AreaLeft == 0 && thread.AreaTop == 0 && thread.AreaRight == 0 && thread.AreaBottom == 0)
            {
                // Very old comments (<= 0.3.14) may not serialize their graphical boundaries so we have to infer them in this case
                int left = Int32.MaxValue, top = Int32.MinValue, right = Int32.MinValue, bottom = Int32.MaxValue;
                foreach (var polyline in thread.DrawingItems.OfType<PolylineDrawingItem>())
                {
                    // Every vertex of each polyline is included in the inferred bounds.
                    foreach (var vertice in polyline.Vertices)
                    {
                        GeometryUtils.UnionRect(vertice, ref left, ref top, ref right, ref bottom);
                    }
                }

                // If no vertex was visited, for example when every vertex array was empty, top and
                // right keep Int32.MinValue and the area stays at zero.
                if (top != Int32.MinValue && right != Int32.MinValue)
                {
                    thread.AreaLeft = left;
                    thread.AreaTop = top;
                    thread.AreaRight = right;
                    thread.AreaBottom = bottom;
                }
            }
        }

        static CommentThread CreateGeneralTaskThread()
        {
            return new GeneralTaskThread();
        }

        /// <summary>
        /// Drawings from the attachment are loaded before the key/value data, so the legacy
        /// fallback inside SetGraphicalThreadDataFrom can tell whether any were found.
        /// </summary>
        static CommentThreadGraphical CreateGraphicalThread(AnnotationModel annotation, Dictionary<string, string> parsedData)
        {
            var thread = new CommentThreadGraphical();
            thread.SetGraphicalPropertiesFrom(annotation);
            thread.SetGraphicalThreadDataFrom(parsedData);

            return thread;
        }
    }
}
