using System;
using System.Reflection;
using Melnotro.Comments.Contracts.Model;
using Xunit;

namespace Melnotro.Tests.CommentsDataProvider
{
    /// <summary>
    /// The comments data provider reading what the annotations service answers. Its adapters are
    /// internal, so they are reached by name in the data provider's assembly.
    /// </summary>
    public class AnnotationsAdapterTests
    {
        [Fact]
        public void A_comment_the_service_sends_without_content_is_read_with_no_content()
        {
            var comment = Assembly.Load("Melnotro.Services.Comments.Client").GetType("Melnotro.Services.Comments.Client.Comment", true);
            var dto = Activator.CreateInstance(comment);
            comment.GetProperty("Id").SetValue(dto, "c-1");
            var toModel = Assembly.Load("Melnotro.Comments.DataProvider")
                .GetType("Melnotro.Comments.DataProvider.API.Annotations.Adapters.AnnotationsAPIExtensions", true)
                .GetMethod("ToAdapterModel", BindingFlags.Public | BindingFlags.Static, null, new[] { comment }, null);

            var model = (AnnotationCommentModel)toModel.Invoke(null, new[] { dto });

            Assert.Equal("c-1", model.Id.Value);
            Assert.Empty(model.Content);
        }
    }
}
