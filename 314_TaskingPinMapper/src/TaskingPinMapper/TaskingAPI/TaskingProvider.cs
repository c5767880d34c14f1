/*
 * Looks up pin net and harness information by talking to a peer process through a shared
 * memory-mapped file. Fixed slots near the start hold command and acknowledgement sequences and
 * codes for each side; requests are written as text into an input area, and answers are read from
 * an output area. A query writes the request, waits for the peer's acknowledgement, then waits for
 * the peer's command sequence to change, acknowledges it, and parses the XML answer.
 * GetPinConnection runs two such queries once and caches every pin by its upper-case designator.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.Security;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml;
using TaskingPinMapper.Model;

namespace TaskingPinMapper.TaskingAPI
{
    /// <summary>
    /// A class that work with memory mapped file.
    /// This file is used for comunication between Melnotro (C#) and Tasking (Java)
    /// </summary>
    public class TaskingProvider
    {
        private MemoryMappedFile mmf;
        private MemoryMappedViewAccessor accessor;
        /// <summary>
        /// Starts at a random value so that a new instance's sequence numbers are unlikely to
        /// repeat earlier ones; each request takes the next value.
        /// </summary>
        private uint cmdSeq = (uint)(new Random()).Next(5000, int.MaxValue / 2);
        /// <summary>
        /// The last command sequence seen from the peer; a change means a new answer is ready.
        /// </summary>
        private uint lastTASKINGSeq;
        /// <summary>
        /// Stays true until the first lookup; it is cleared even if both queries return nothing, so
        /// the load is not repeated.
        /// </summary>
        private bool empty = true;
        private Dictionary<string, PinConnection> pins = new Dictionary<string, PinConnection>();

        public string PinCfgFile { get; set; }

        public TaskingProvider()
        {
            /// see C_FILE_MAPPING    C_FILE_PATH_SUFFIX
            string path = Environment.GetEnvironmentVariable("TEMP") + "\\8E64136C-43BD-4974-84B5-289AD12E902B.map";
            // The file is opened with shared read and write access so the other process can use
            // the same file, and it is mapped at the full mapping size.
            FileStream fs = File.Open(path, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
            mmf = MemoryMappedFile.CreateFromFile(fs, null, C_FILE_MAPPING, MemoryMappedFileAccess.ReadWrite, HandleInheritability.None, true);
            accessor = mmf.CreateViewAccessor(0x0, C_FILE_MAPPING);

            // Records the peer's current sequence, so only later changes count as responses.
            lastTASKINGSeq = Read(C_OFS_TSK_CMD_SEQ);
        }

        /// <summary>
        /// Reads value at specified offset.
        /// </summary>
        /// <param name="ofs">Offset inside memory mapped file.</param>
        /// <returns></returns>        
        private uint Read(uint ofs, bool flush = true)
        {
            // Reads flush first by default. ReadResponse turns this off for its many reads and
            // flushes once beforehand.
            if (flush)
            {
                accessor.Flush();
            }
            accessor.Read(ofs, out uint value);
            return value;
        }

        /// <summary>
        /// Writes value at specified offset.
        /// </summary>
        /// <param name="ofs">Offset inside memory mapped file.</param>
        /// <param name="value">Value to write</param>
        private void Write(uint ofs, uint value)
        {
            accessor.Write(ofs, value);
        }

        /// <summary>
        /// Acknowledge received command
        /// </summary>
        /// <param name="code">Status code</param>
        private void Ack(uint code)
        {
            // Writes the peer's current command sequence back together with the status code,
            // marking that message as received.
            uint seq = Read(C_OFS_TSK_CMD_SEQ);

            Write(C_OFS_AD_ACK_SEQ, seq);
            Write(C_OFS_AD_ACK_CODE, code);

            accessor.Flush();
        }

        /// <summary>
        /// Read ACK from TASKING (acknowledge of commmand) 
        /// </summary>
        /// <param name="seq">Command sequence number</param>
        private uint CheckACK(uint seq)
        {
            // An acknowledgement counts only if it carries this request's sequence number;
            // otherwise no-reply is returned.
            if (Read(C_OFS_TSK_ACK_SEQ) != seq)
            {
                return C_TASKING_ACK_NORPLY;
            }

            return Read(C_OFS_TSK_ACK_CODE);            
        }

        /// <summary>
        /// Waits for ACK from TASKING (acknowledge of commmand)
        /// </summary>
        /// <param name="seq">Command sequence number</param>
        private uint WaitACK(uint seq)
        {
            // Polls every 100 ms for about three seconds: timeout values from 3000 down to 0 give
            // 31 checks.
            for (int timeout = 3000; timeout >= 0; timeout -= 100)
            {
                uint ack = CheckACK(seq);

                if (ack != C_TASKING_ACK_NORPLY)
                {
                    return ack;
                }

                Thread.Sleep(100);
            }
            return C_TASKING_ACK_NORPLY;
        }

        /// <summary>
        /// Waits for TASKING changes the sequence number. 
        /// This is an event that indicates there is a new answer from TASKING.
        /// </summary>
        /// <returns></returns>
        private bool WaitForResponse()
        {
            // Uses the same 31-step, 100 ms polling as WaitACK, but waits for the peer's own
            // command sequence to change.
            for (int timeout = 3000; timeout >= 0; timeout -= 100)
            {
                uint seq = Read(C_OFS_TSK_CMD_SEQ);

                if (lastTASKINGSeq != seq)
                {
                    lastTASKINGSeq = seq;
                    return true;
                }

                Thread.Sleep(100);
            }
            return false;
        }

        /// <summary>
        /// Sends command with data to TASKING
        /// </summary>
        /// <param name="cmdCode">Command code</param>
        /// <param name="data">Parameter(s) of command in string format</param>
        private uint SendReq(uint cmdCode, string data)
        {
            // Post-increment: this request uses the current value, and the field moves on for the
            // next call.
            uint seq = cmdSeq++;
            uint C_INDATA_OFS = 0x400;

            if (!string.IsNullOrEmpty(data))
            {
                // Each UTF-16 character is split into a high byte and a low byte, written at
                // consecutive offsets starting at 0x400. E.g. 'A' (0x0041) writes 0x00 and then
                // 0x41.
                ushort[] buffer = new ushort[data.Length];
                Buffer.BlockCopy(data.ToCharArray(), 0, buffer, 0, buffer.Length * 2);

                foreach (ushort x in buffer)
                {
                    Write(C_INDATA_OFS++, (uint)x >> 8);
                    Write(C_INDATA_OFS++, (uint)(x & 255));
                }
            }

            // Two zero writes end the text, the same zero-unit terminator that ReadResponse stops
            // at in the output area.
            Write(C_INDATA_OFS++, 0);
            Write(C_INDATA_OFS++, 0);

            // The sequence number is written last, after the text and the command code, so a new
            // sequence appears only once the request is complete.
            Write(C_OFS_AD_CMD_CODE, cmdCode);
            Write(C_OFS_AD_CMD_SEQ, seq);
            accessor.Flush();
            return seq;
        }

        /// <summary>
        /// Read data in string format from TASKING
        /// </summary>
        private string ReadResponse()
        {
            accessor.Flush();

            uint C_OUT1ADATA_OFS = 0x80000;
            List<ushort> data = new List<ushort>();
            do
            {
                // Reads byte pairs starting at 0x80000 and rebuilds them into UTF-16 code units,
                // high byte first. Reading stops at a zero unit or at the end of the mapping.
                ushort value = (ushort)(Read(C_OUT1ADATA_OFS++, false) << 8);
                value += (ushort)(Read(C_OUT1ADATA_OFS++, false) & 0xFF);
                if (value == 0)
                {
                    break;
                }
                data.Add(value);
            } while (C_OUT1ADATA_OFS < C_FILE_MAPPING);

            if (data.Count > 0)
            {
                char[] buffer = new char[data.Count];
                // Copies the code units into characters two bytes each. An empty answer gives an
                // empty string.
                Buffer.BlockCopy(data.ToArray(), 0, buffer, 0, data.Count * 2);
                return new string(buffer);
            }
            return "";
        }

        /// <summary>
        /// Prepare and send query command and read response from TASKING
        /// </summary>
        /// <param name="query">* wildcard is supported</param>
        /// <param name="command">Query command</param>
        private string SendCommand(string query, string command)
        {
            // The config file path is XML-escaped, while the query and command are inserted as
            // they are.
            string cmd = $"<{C_XML_ELEMENT_ROOT} xmlns:v1=\"{C_XML_NS_URI}\"><{C_XML_ELEMENT_QUERY} pincfg=\"{SecurityElement.Escape(PinCfgFile)}\" command=\"{command}\" args=\"{query}\" /></{C_XML_ELEMENT_ROOT}>";

            // The request must be acknowledged with OK, then an answer must appear, and that
            // answer is acknowledged before it is parsed. A failure, a timeout or a parse error
            // gives an empty string.
            if (WaitACK(SendReq(C_TASKING_CMD_QUERY, cmd)) == C_TASKING_ACK_OK)
            {
                if (WaitForResponse())
                {
                    Ack(C_TASKING_ACK_OK);
                    try
                    {
                        XmlDocument doc = new XmlDocument();
                        doc.Load(XmlReader.Create(new StringReader(ReadResponse())));

                        // Only the document's first node is checked as the root. The result
                        // attribute of the first response child is returned; a response without
                        // that attribute gives an empty string.
                        var root = doc.FirstChild;

                        if (root != null && C_XML_ELEMENT_ROOT.Equals(root.Name, StringComparison.OrdinalIgnoreCase))
                        {
                            var node = root.FirstChild;
                            while (node != null)
                            {
                                if (C_XML_ELEMENT_RESPONSE.Equals(node.Name, StringComparison.OrdinalIgnoreCase))
                                {
                                    var namedItem = node.Attributes.GetNamedItem(C_XML_RESPONSE_RESULT);

                                    if (namedItem == null)
                                    {
                                        break;
                                    }

                                    return namedItem.Value;
                                }
                                node = node.NextSibling;
                            }
                        }                        
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            return "";
        }

        public PinConnection GetPinConnection(string pinName)
        {
            pinName = SchModel.Upper(pinName);

            if (empty)
            {
                // Acknowledges with whatever sequence the peer currently shows before the first
                // query is sent.
                Ack(C_TASKING_ACK_OK);

                string nets = SendCommand("*", "get_net_name");

                string harness = "";
                if (!string.IsNullOrEmpty(nets))
                {
                    // Harness info is requested only if net names came back.
                    harness = SendCommand("*", "get_harness_info");
                }

                if (!string.IsNullOrEmpty(nets))
                {
                    // The net answer is a comma-separated list of designator:net pairs. E.g.
                    // "12:CLK,13:RST" puts pin 12 on CLK and pin 13 on RST. A comma is appended so
                    // the last pair also matches, and only numeric designators match.
                    foreach (Match m in Regex.Matches(nets + ",", @"(\d+):([^,]+),"))
                    {
                        if (m.Groups.Count == 3)
                        {
                            string designator = SchModel.Upper(m.Groups[1].Value);
                            if (!pins.ContainsKey(designator))
                            {
                                pins.Add(designator, new PinConnection() { PinDesignator = designator });
                            }
                            pins[designator].NetName = m.Groups[2].Value;
                        }
                    }
                }

                if (!string.IsNullOrEmpty(harness))
                {
                    // The harness answer lists designator:harness:signal triples, e.g.
                    // "12:SPI0:MOSI". A pin that had no net from the first query gets the net name
                    // AUTO_NAME_ plus its designator, e.g. AUTO_NAME_12.
                    foreach (Match m in Regex.Matches(harness + ",", @"(\d+):([^:]+):([^,]+),"))
                    {
                        if (m.Groups.Count == 4)
                        {
                            string designator = SchModel.Upper(m.Groups[1].Value);
                            if (!pins.ContainsKey(designator))
                            {
                                pins.Add(designator, new PinConnection() { PinDesignator = designator, NetName = "AUTO_NAME_" + designator });
                            }
                            pins[designator].HarnessName = m.Groups[2].Value;
                            pins[designator].HarnessSignal = m.Groups[3].Value;
                        }
                    }
                }

                empty = false;
            }

            // Unknown pins give null. The same cached object is returned on every call, so changes
            // made by callers persist.
            return pins.ContainsKey(pinName) ? pins[pinName] : null;
        }

        /// <summary>
        /// Size of the mapping in bytes, 0x100000; the output area runs from 0x80000 up to this
        /// end.
        /// </summary>
        private const uint C_FILE_MAPPING = 0x100000;

        /// <summary>
        /// Each slot holds a 4-byte unsigned value. AD_ slots are written by this side, and the
        /// TSK_ sequence and acknowledgement slots are read from the peer.
        /// </summary>
        private const uint C_OFS_AD_CMD_SEQ = 0x00;
        private const uint C_OFS_AD_CMD_CODE = 0x04;
        private const uint C_OFS_TSK_CMD_SEQ = 0x08;
        private const uint C_OFS_TSK_CMD_CODE = 0x0C;
        private const uint C_OFS_AD_ACK_SEQ = 0x10;
        private const uint C_OFS_AD_ACK_CODE = 0x14;
        private const uint C_OFS_TSK_ACK_SEQ = 0x18;
        private const uint C_OFS_TSK_ACK_CODE = 0x1C;

        private const uint C_TASKING_CMD_QUERY = 1;

        private const uint C_AD_ACK_OK = 200;
        private const uint C_TASKING_ACK_OK = 200;
        private const uint C_TASKING_ACK_FAIL = 500;
        /// <summary>
        /// All bits set, used here as a no-reply marker that is distinct from the status codes.
        /// </summary>
        private const uint C_TASKING_ACK_NORPLY = 0xFFFFFFFF;

        private const string C_XML_ELEMENT_ROOT = "v1:pinSettingsQuery";
        private const string C_XML_NS_URI = "http://www.tasking.com/schema/pinsettingsquery/v1.1";

        private const string C_XML_ELEMENT_QUERY = "v1:query";
        private const string C_XML_ELEMENT_RESPONSE = "v1:response";

        private const string C_XML_QUERY_PINCFG = "pincfg";      // file name
        private const string C_XML_QUERY_COMMAND = "command";
        private const string C_XML_QUERY_ARGS = "args";

        private const string C_XML_RESPONSE_RESULT = "result";
    }
}
