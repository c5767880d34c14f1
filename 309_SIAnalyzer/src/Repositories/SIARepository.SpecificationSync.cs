/*
 * Pushes user simulation-specification changes into both the open document and the specifications
 * provider, and lets callers ask the document whether a specification still needs syncing. The
 * sync method updates the document first, re-checks the document against the provider's user
 * specifications, announces the change, and only then hands the provider its own list. The class
 * also holds a static map from layer-type GUIDs to a layer type and display name, and a small
 * value type that turns a simulation value and its range into a packed ARGB colour.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Melnotro;
using Melnotro.Data.Dimensional;
using PCB;
using SIAnalyzer.Contracts.DataModel.Enums;
using SIAnalyzer.Contracts.DataModel.Interfaces.Objects;
using SIAnalyzer.Contracts.DataModel.Objects;
using SIAnalyzer.Contracts.Helpers;
using SIAnalyzer.Contracts.Providers;
using SIAnalyzer.Contracts.Repositories;
using SIAnalyzer.UI.Messages;
using Infrastructure.Messaging.Interfaces;
using SIAnalyzer.Properties;
using NetItemDataModel = SIAnalyzer.DataModel.Objects.NetItemDataModel;
using IPCB_ObjectClass = System.ValueTuple<RT_PCB.IPCB_ObjectClass2, SIAnalyzer.DataModel.Objects.NetworkClassDataModel>;
using SIAnalyzer.DataModel.Adapters;
using SIAnalyzer.Contracts.DataModel.Interfaces.Adapters;
using SIAnalyzer.Contracts.DataModel.Reporting;

namespace SIAnalyzer.Repositories
{
    public partial class SIARepository : ISIARepository
    {
        #region ISIARepository Implementation


        /// <summary>
        /// Each entry pairs the specification the document knows with its updated form and the kind
        /// of change; the document and the provider are given differently filtered views of the
        /// same list.
        /// </summary>
        public void SynchronizeUserSpecifications(IReadOnlyList<(ISimSpecificationDataModel PreviousSpecification, ISimSpecificationDataModel UpdatedSpecification, SpecificationSyncType SynchronizationType)> syncList)
        {
            // Create, Update and Delete entries reach the document. A Delete maps its previous id to
            // null, a Create keeps the document's specification (the local copy is made from it)
            // and an Update maps it to the updated specification. ToDictionary throws if two
            // entries share the same previous id.
            var userSyncList =
                syncList
                    .Where(i => i.SynchronizationType == SpecificationSyncType.Create || i.SynchronizationType == SpecificationSyncType.Update || i.SynchronizationType == SpecificationSyncType.Delete)
                    .ToDictionary(
                        _ => _.PreviousSpecification.Id,
                        _ => (ISimSpecificationDataModel)(_.SynchronizationType == SpecificationSyncType.Delete ? null : _.SynchronizationType == SpecificationSyncType.Create ? _.PreviousSpecification : _.UpdatedSpecification));
            // The document is only touched, and only marked modified, when at least one Create,
            // Update or Delete entry exists.
            if (userSyncList.Any())
            {
                DocumentInternal.SynchronizeUserSpecifications(userSyncList);
                // Runs after the document has applied the changes but before the provider is
                // updated below, so the check compares the document with the provider's user
                // specifications as they stood before this call.
                DocumentInternal.UserSimSpecificationsCheckSynchronization(specificationsProvider.UserSimSpecifications);
                // The null-conditional send means no modification notice goes out when no
                // messenger is attached, although the document has still changed.
                Messenger?.Send(new DocumentModifiedMessage(this, true));
            }
            // Runs even when nothing reached the document. The provider gets every entry except
            // Delete, including any other sync type, and always receives the previous
            // specification, never the updated one.
            specificationsProvider.SynchronizeUserSpecifications(syncList.Where(_ => _.SynchronizationType != SpecificationSyncType.Delete).Select(_ => _.PreviousSpecification));
        }


        /// <summary>
        /// Delegates entirely to the document, so the answer reflects the document's current state,
        /// including anything applied by SynchronizeUserSpecifications.
        /// </summary>
        public bool GetIsSynchronizationRequired(ISimSpecificationDataModel spec)
        {
            return DocumentInternal.GetIsSynchronizationRequired(spec);
        }
        #endregion

        #region Static data

        /// <summary>
        /// Maps a layer GUID to its layer type and display name. Isolation, Core and Prepreg each
        /// appear under two different GUIDs, so either id yields the same pair. The names are read
        /// from Resources once, when the static field is first initialised, and are not refreshed
        /// afterwards.
        /// </summary>
        private static readonly Dictionary<Guid, Tuple<LayerType, string>> LayerTypeToNameMap
            = new Dictionary<Guid, Tuple<LayerType, string>>
              {
                  { new Guid("{5EE2359D-AD77-4DAD-BD77-5A2334695235}"), Tuple.Create(LayerType.Abstract, Resources.LayerName_Abstract) },
                  { new Guid("{4AF561F4-6919-43D8-942A-D3579B371C26}"), Tuple.Create(LayerType.Unknown, Resources.LayerName_Unknown) },

                  { new Guid("{DAA9ECCC-0064-462D-854E-0B9E829EF563}"), Tuple.Create(LayerType.Physical, Resources.LayerName_Physical) },
                  { new Guid("{56EB1CA5-014A-4387-A43E-1485F44F081E}"), Tuple.Create(LayerType.Dielectric, Resources.LayerName_Dielectric) },
                  { new Guid("{C7EF040E-8D00-490B-B00C-A7E7823FF174}"), Tuple.Create(LayerType.Overlay, Resources.LayerName_Overlay) },
                  { new Guid("{7B384237-13D8-4318-8BCB-ACCD8D9A51E7}"), Tuple.Create(LayerType.SolderMask, Resources.LayerName_SolderMask) },
                  { new Guid("{8DE65238-89ED-47C5-BBF8-0F6F02D1899C}"), Tuple.Create(LayerType.Coverlay, Resources.LayerName_Coverlay) },
                  { new Guid("{E6A36257-B90F-45E5-9F8D-A213ECDB687C}"), Tuple.Create(LayerType.PasteMask, Resources.LayerName_PasteMask) },
                  { new Guid("{7A47E6B3-B591-41F7-A27B-8C6B0477E458}"), Tuple.Create(LayerType.Mechanical, Resources.LayerName_Mechanical) },
                  { new Guid("{31E48829-E750-4C28-95E0-1A8313F0158E}"), Tuple.Create(LayerType.Foil, Resources.LayerName_Foil) },
                  { new Guid("{F59FAB94-C5ED-467D-94CD-F60A323C5D5B}"), Tuple.Create(LayerType.Plane, Resources.LayerName_Plane) },
                  { new Guid("{F4ECCD87-2CFB-4F37-BE50-4F3A272B4D01}"), Tuple.Create(LayerType.Signal, Resources.LayerName_Signal) },
                  { new Guid("{B0827674-798C-4CF8-807C-8E6C2A11C145}"), Tuple.Create(LayerType.SurfaceFinish, Resources.LayerName_SurfaceFinish) },
                  { new Guid("{92B02D5E-8D69-48A8-880E-AC4B77DB099D}"), Tuple.Create(LayerType.Isolation, Resources.LayerName_Isolation) },
                  { new Guid("{136C62EF-1FA6-4897-AE71-7E797B632B92}"), Tuple.Create(LayerType.Core, Resources.LayerName_Core) },
                  { new Guid("{1A79611A-039D-4D40-A204-53C26C50F8B5}"), Tuple.Create(LayerType.Prepreg, Resources.LayerName_Prepreg) },
                  { new Guid("{90B89AA0-A48A-45F4-82F5-B3ECA4EC8CCE}"), Tuple.Create(LayerType.Plating, Resources.LayerName_Plating) },
                  { new Guid("{448F9952-79BA-41D8-A8F4-4713EE7A3828}"), Tuple.Create(LayerType.Adhesive, Resources.LayerName_Adhesive) },
                  { new Guid("{9FD889FA-C97A-401C-A066-E5F746678381}"), Tuple.Create(LayerType.Stiffener, Resources.LayerName_Stiffener) },
                  { new Guid("{786B5F28-F093-4084-BBA7-46E8F4F24F55}"), Tuple.Create(LayerType.Misc, Resources.LayerName_Misc) },
                  { new Guid("{886956F5-B2E9-4114-93F3-F69AF872BFFB}"), Tuple.Create(LayerType.Marking, Resources.LayerName_Marking) },
                  { new Guid("{8053A284-8886-43E8-BAA0-5AA1D8DE97D1}"), Tuple.Create(LayerType.PELayer, Resources.LayerName_PELayer) },
                  { new Guid("{C558FE3F-D914-4761-9D82-A12591CEB133}"), Tuple.Create(LayerType.Conductive, Resources.LayerName_Conductive) },
                  { new Guid("{18BE3C27-BFEB-4BBA-8E9A-DF4CAEEE1731}"), Tuple.Create(LayerType.NonConductive, Resources.LayerName_NonConductive) },

                  { new Guid("{8590CC63-42D8-48CB-8307-72991910BCC9}"), Tuple.Create(LayerType.Isolation, Resources.LayerName_Isolation) },
                  { new Guid("{E9A93AD8-17EE-438C-A1B6-92A3995DFDA8}"), Tuple.Create(LayerType.Core, Resources.LayerName_Core) },
                  { new Guid("{743DE2F9-2902-4E35-B39C-BACD385F87DD}"), Tuple.Create(LayerType.Prepreg, Resources.LayerName_Prepreg) },
              };

        #endregion

        #region Nested types

        /// <summary>
        /// Holds a simulation value together with the bounds of its range, so that it can be mapped
        /// onto a colour gradient.
        /// </summary>
        private struct SimulationValues
        {
            private double value;
            private double minValue;
            private double maxValue;

            public SimulationValues(double value, double minValue, double maxValue)
            {
                this.value = value;
                this.minValue = minValue;
                this.maxValue = maxValue;
            }

            /// <summary>
            /// Returns an opaque colour packed as 0xAARRGGBB, with the alpha byte always 0xFF. The
            /// isTwoSidedGradient flag is passed straight through to the RGB lookup.
            /// </summary>
            public uint GenerateColor(bool isTwoSidedGradient)
            {
                var index = (float)MathHelper.LinearNormalize(value, minValue, maxValue);
                // Whatever LinearNormalize returns is clamped to the range 0 to 1, so values
                // outside minValue..maxValue take the colour of the nearest end of the gradient.
                index = Math.Max(0f, Math.Min(1f, index));
                float red = 0f;
                float green = 0f;
                float blue = 0f;
                MathHelper.CalculateColorRgbFromIndex(index, ref red, ref green, ref blue, isTwoSidedGradient);
                // Each float channel is scaled to 0..255, truncated and shifted into its byte. For
                // example, red 1, green 0.5 and blue 0 give 255<<16 | 127<<8 | 0, which with alpha
                // makes 0xFFFF7F00.
                return 0xFF000000u
                       | (((uint)(red * 255f) & 0xFFu) << 16)
                       | (((uint)(green * 255f) & 0xFFu) << 8)
                       | ((uint)(blue * 255f) & 0xFFu);
            }
        }

        #endregion
    }
}
