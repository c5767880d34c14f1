/*
 * Checks small pieces of the mechatronic contracts on their own. It covers how a component model
 * name is built from the server's naming setting, how a bottom component is placed in board space,
 * and how body transformations invert. It also covers how a design finds objects by designator and
 * unique id, and how progress counts, notification messages and parent URLs behave. Host services
 * are faked with HostObject from dictionaries of member answers.
 */
using System;
using System.Collections.Generic;
using Melnotro.Designer.Mechatronic;
using Melnotro.Designer.Mechatronic.Contracts;
using Melnotro.Designer.Mechatronic.Contracts.Design.Board;
using Melnotro.Designer.Mechatronic.Contracts.Settings.Caching;
using Melnotro.Designer.Mechatronic.Contracts.Utilities;
using Melnotro.Tests.GalroZo;
using Xunit;

namespace Melnotro.Tests.Designer.Mechatronic.Contracts
{
    public class MechatronicContractsTests
    {
        /// <summary>
        /// Builds a type with id SOIC_8_RES-3 and one component, then names its model through a
        /// lazy settings cache over fake settings that report the given naming type and the custom
        /// property name MPN.
        /// </summary>
        private static string ModelName(ComponentModelNamingType namingType, params Tuple<string, string>[] properties)
        {
            var settings = HostObject.Of<IServerSettingsService>(new Dictionary<string, Func<object[], object>>
            {
                ["get_ComponentModelNamingType"] = a => namingType,
                ["get_ComponentModelNamingCustomPropertyName"] = a => "MPN",
            });
            var errors = HostObject.Of<IErrorHandlingService>(new Dictionary<string, Func<object[], object>>
            {
                ["get_Logger"] = a => NLog.LogManager.GetLogger("test"),
            });
            var type = new BoardComponentType { Id = "SOIC_8_RES-3", Properties = properties };
            type.Components.Add(new BoardComponent());
            return type.GenerateMcadModelName(new ServerSettingsLazyCache(settings, null, errors), errors);
        }

        [Fact]
        public void ModelNameFollowsTheServersNamingTypeAndFallsBackToTheTypeId()
        {
            // Putting the component id first gives RES-3 ahead of SOIC_8.
            Assert.Equal("RES-3_SOIC_8", ModelName(ComponentModelNamingType.ComponentIdFirst));
            // The property is given as mpn yet matches the MPN setting; its value X1 leads,
            // followed by SOIC_8 and the -3 suffix.
            Assert.Equal("X1_SOIC_8-3", ModelName(ComponentModelNamingType.CustomPropertyFirstFootprintThen, Tuple.Create("mpn", "X1")));
            // With no properties, the name is the type id unchanged.
            Assert.Equal("SOIC_8_RES-3", ModelName(ComponentModelNamingType.FootprintFirstCustomPropertyThen));
        }

        [Fact]
        public void BottomComponentIsTurnedOverUnderTheBoardAndTransformationsInvert()
        {
            var component = new BoardComponent { Placement = BoardComponentPlacement.Bottom, Location = new BoardPoint(100, 50), Deepening = 2, Rotation = 90 };
            // The component sits on the bottom side of a board whose Z range is given as 10 and 0.
            var m = component.GetComponentTransformationOnBoard(new BoardZRange(10, 0));
            // The component's origin lands at its location, Deepening above the bottom face; its
            // X axis turns with the rotation, its up axis points down.
            Assert.Equal(new[] { 100.0, 50, 2 }, new[] { m[3, 0], m[3, 1], m[3, 2] });
            // After a 90 degree rotation, the component's X axis has a Y component of 1, so it
            // points along board Y.
            Assert.Equal(1, m[0, 1], 9);
            // The Z axis has a Z component of -1, so the component is turned over.
            Assert.Equal(-1, m[2, 2], 9);

            var body = new BodyTransformation(1, 2, 3, 10, 20, 30);
            // A transformation times its inverse is the identity, so its translation and rotations
            // come out zero.
            var identity = body * body.Inversed;
            Assert.Equal(0, identity.TranslationX, 6);
            Assert.Equal(0, identity.RotationZ, 6);
            // Converting to a matrix and back keeps the Y rotation of 20.
            Assert.Equal(20, BodyTransformation.FromTransformationMatrix(body.TransformationMatrix).RotationY, 6);
        }

        [Fact]
        public void DesignLooksUpAnUnknownUniqueIdAndItsClonesAreasByDesignator()
        {
            var area = new BoardArea { Designator = "A1", UniqueID = "u1", Shape = new CircleShape() };
            var design = new BoardDesignData(new BoardComponentType[0], new BoardHole[0], new BoardCutout[0], new[] { area }, false, null);
            // An unknown unique id with no designator gives null, not an exception.
            Assert.Null(design.GetBoardObjectByDesignator(null, "u2"));
            var clone = (BoardDesignData)design.Clone();
            // The clone's lookup by designator returns the area held by the clone itself.
            Assert.Same(clone.BoardAreas[0], clone.GetBoardObjectByDesignator("A1"));
        }

        [Fact]
        public void ProgressStaysWithinItsTotalAndMessagesSurviveTheirText()
        {
            var progress = new UiProgressData();
            progress.StartNewProgress("a", 3);
            // Update with 5 against a total of 3 leaves the processed count at 0.
            progress.Update(5);
            Assert.Equal(0, progress.ProcessedCount);
            for (int i = 0; i < 5; i++) progress.IncProgress();
            // Five increments against a total of 3 stop at 3.
            Assert.Equal(3, progress.ProcessedCount);

            var text = NotificationMessage.Serialize(NotificationMessage.CreateNotificationMessage("ch", "d"));
            Assert.True(NotificationMessage.TryDeserialize(text, out var message));
            Assert.Equal("ch", message.ChannelName);
            // Text that is not JSON makes TryDeserialize return false instead of throwing.
            Assert.False(NotificationMessage.TryDeserialize("not json", out _));
            // The parent URI string drops the last path segment and keeps the trailing slash.
            Assert.Equal("http://h/a/", UrlUtils.GetParentUriString(new Uri("http://h/a/b")));
        }
    }
}
