using System.Collections.Generic;
using System;

namespace SDKImporter.SMB
{
    /// <summary>
    /// Base for each parsed record; keeps the node's data rows in file order so subclasses can read
    /// fields by row index.
    /// </summary>
    internal class SMBBase
    {
        /// <summary>
        /// Counts the data rows; subclasses check it before indexing rows that may be absent.
        /// </summary>
        protected int DataCount { get; }

        /// <summary>
        /// Parsed SMBBase branch
        /// </summary>
        /// <param name="node">Node <c>SMBNode</c> with child</param>
        public SMBBase(SMBNode node)
        {
            Data = new List<string[]>();
            foreach (string[] d in node.Data)
            {
                Data.Add(d);
                // A "$Id" row sets Id; without one Id stays 0, and with several the last one wins.
                if (d[0].Equals("$Id", StringComparison.OrdinalIgnoreCase))
                {
                    Id = Convert.ToInt32(d[1]);
                }
                DataCount++;
            }
        }

        /// <summary>
        /// Create SMBBase with one data
        /// </summary>
        /// <param name="data">Parameters</param>
        public SMBBase(string[] data)
        {
            Data = new List<string[]>();
            Data.Add(data);
            if (data[0].Equals("$Id", StringComparison.OrdinalIgnoreCase))
            {
                Id = Convert.ToInt32(data[1]);
            }
            DataCount = 1;
        }

        /// <summary>
        /// Returns data list
        /// </summary>
        public List<string[]> Data { get; }

        /// <summary>
        /// Id of the object
        /// </summary>
        public int Id { get; }
    }
}
