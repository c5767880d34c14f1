/*
 * Root of all object records. Read takes the object id from the stream and keeps the tag data from
 * the caller, and each override calls its base first, so fields are read in inheritance order.
 * Build does nothing by default, and CreateObject throws NotSupportedException unless a subclass
 * overrides it.
 */
using System;
using System.Diagnostics;
using Melnotro.Importers.Allegro.FileReader.Common;
using static Melnotro.Importers.Allegro.FileReader.Reader.Dto.AlgVersion;

namespace Melnotro.Importers.Allegro.FileReader.Reader.Dto
{
    [DebuggerDisplay("{" + nameof(DebugDisplay) + ",nq}")]
    internal abstract class BaseObject
    {
        public virtual string DebugDisplay => this.GetType().Name;
        public uint ObjectId { get; private set; }
        public uint TagData { get; private set; }

        /// <summary>
        /// The startPosition argument is ignored, and the call simply forwards to the virtual Read.
        /// </summary>
        public void Read(ReadState state, uint tagData, long startPosition)
        {
            Read(state, tagData);
        }

        public virtual void Read(ReadState state, uint tagData)
        {
            ReadObjectId(state, tagData);
        }

        public virtual void Build(BuildState state)
        {
        }

        public virtual object CreateObject(BuildState state)
        {
            throw new NotSupportedException();
        }

        protected void ReadObjectId(ReadState state, uint tagData)
        {
            ObjectId = state.ReadObjectId(minVersion: V163, @default: 0);
            TagData = tagData;
        }
    }
}
