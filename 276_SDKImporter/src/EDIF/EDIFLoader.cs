/*
 * Parses EDIF-style parenthesised text line by line into an EDIFNode tree below a given root. An
 * opening parenthesis adds a child and descends into it, a closing one climbs back to Parent, and
 * spaces split values. Double quotes keep spaces and parentheses inside one value, even across
 * lines, where the pieces are joined with newlines. Parser state, including the line counter,
 * lives in fields, carries from line to line and is never reset. Loading runs either directly or
 * on a BackgroundWorker. In both cases progress is reported per line in bytes and can be cancelled
 * through OnProgress.
 */
using System;
using System.ComponentModel;
using System.IO;

using SDKImporter;
using SDKImporter.Common;
using SDKImporter.Zuken;
using SDKImporter.Zuken.CR5000;


namespace EDIF
{
	class EDIFLoader
	{
		private int currentLineNumber = 0;
		private bool quoteStarted = false;
		/// <summary>
		/// When set, a backslash makes the next character part of the value, so an escaped quote
		/// neither opens nor closes a quoted value.
		/// </summary>
		private bool escapeQuotes = false;
		private string currentValue = null;
		private EDIFNode currentNode = null;

		public EDIFLoader(bool escQuotes = false)
		{
			this.escapeQuotes = escQuotes;
		}

		private LoaderStatus status = LoaderStatus.Waiting;
		public LoaderStatus Status
		{
			get { return status; }
			private set { status = value; }
		}

		private class LoadFromFileArgs
		{
			public string FileName { get; private set; }
			public EDIFNode RootNode { get; private set; }
			public LoadFromFileArgs(string fileName, EDIFNode rootNode)
			{
				FileName = fileName;
				RootNode = rootNode;
			}
		}

		public void LoadFromFileAsync(string fileName, EDIFNode rootNode)
		{
			backgroundWorker = new System.ComponentModel.BackgroundWorker();
			backgroundWorker.WorkerReportsProgress = true;
			backgroundWorker.WorkerSupportsCancellation = true;
			backgroundWorker.DoWork += BWDoWork;
			backgroundWorker.ProgressChanged += BWProgressChanged;
			backgroundWorker.RunWorkerCompleted += BWCompleted;

			// Status stays Busy until BWCompleted maps the worker result to Error, Cancelled or
			// Succeed.
			Status = LoaderStatus.Busy;

			backgroundWorker.RunWorkerAsync(new LoadFromFileArgs(fileName, rootNode));
		}

		private void BWDoWork(object sender, DoWorkEventArgs e)
		{
			if (e.Argument is LoadFromFileArgs)
			{
				var args = (LoadFromFileArgs)e.Argument;
				LoadFromFile(args.FileName, args.RootNode);
				e.Cancel = backgroundWorker.CancellationPending;
			}
		}

		public void LoadFromFile(string fileName, EDIFNode rootNode)
		{
			if (OnProgress != null)
			{
				// The file size is needed only as the progress total.
				FileInfo fileInfo = new FileInfo(fileName);
				totalCount = fileInfo.Length;
			}

			// The file name becomes the root's name, and after parsing the root's Tag receives the
			// number of lines read.
			rootNode.AddValue(fileName);
			currentNode = rootNode;

			using (StreamReader streamReader = new StreamReader(fileName, true))
			{
				Load(streamReader);			
			}

			rootNode.Tag = currentLineNumber;
		}

		private void Load(StreamReader streamReader)
		{
			int byteCount = 0;
			string line;
			while ((line = streamReader.ReadLine()) != null)
			{				
				if (OnProgress != null)
				{
					byteCount = streamReader.CurrentEncoding.GetByteCount(line);
				}
				
				ProcessLine(line);

				if (OnProgress != null)
				{
					bool cancel;
					// The 2 stands for the line break that ReadLine strips: an ASCII line "(a b)"
					// counts 5 + 2 = 7 bytes.
					LineProcessed(byteCount + 2, out cancel);
	                if (cancel)
					{
						return;
					}
				}				
			}

		}

		private string GetStringBetweenPositions(string line, int posBegin, int posEnd)
		{
			// Turns escaped backslashes and quotes back into plain characters.
			return line.Substring(posBegin, posEnd - posBegin).Replace("\\\\", "\\").Replace("\\\"", "\"");
		}

		private void ExtractValue(string line, int pos_1, int pos_2, bool extractIfEmpty = false )
		{
			// extractIfEmpty lets a quoted empty string add an empty value.
			if ((pos_1 < pos_2) || (extractIfEmpty && pos_1 <= pos_2))
			{
				string value = GetStringBetweenPositions(line, pos_1, pos_2);
				currentValue = value;
				currentNode.AddValue(value);
			}
		}

		private void AddToCurrentValue(string line, int pos_1, int pos_2)
		{
			if (pos_1 < pos_2)
			{
				string value = GetStringBetweenPositions(line, pos_1, pos_2);
				if (currentValue != null)
				{
					currentValue += "\n";
					currentValue += value;
				}
			}
		}

		private void ProcessLine(string line)
		{
			currentLineNumber++;
			if (!quoteStarted)
			{
				// Indentation is kept on lines that continue a quoted value.
				line = line.TrimStart();
			}

			// posBegin marks where the pending token starts, and posEnd is one past its last
			// character.
			int posBegin = 0;
			int posEnd = 0;
			bool escCodeDetected = false;
			bool quoteInLine = false;

			for (int pos = 0; pos < line.Length; pos++)
			{
				// More closing than opening parentheses leaves no current node.
				if (currentNode == null)
				{
					throw new ZukenException("EDIF structure corrupted at: " + currentLineNumber.ToString());
				}

				if (escCodeDetected)
				{
					escCodeDetected = false;
					posEnd = pos + 1;
					continue;
				}

				if ((line[pos] == '\\') && escapeQuotes)
				{
					escCodeDetected = true;
					posEnd = pos + 1;
					continue;
				}

				// While a quote is open, only the closing quote is acted on; the checks below also
				// skip parentheses, spaces and semicolons.
				if (quoteInLine || quoteStarted)
				{
					if (line[pos] == '"')
					{
						// For a quote opened on an earlier line, the last piece is appended and
						// the joined text is added as one value.
						if (quoteStarted)
						{
							AddToCurrentValue(line, posBegin, posEnd);
							currentNode.AddValue(currentValue);
						}
						else
						{
							ExtractValue(line, posBegin, posEnd, true);
						}
						posBegin = pos + 1;
						quoteInLine = false;
						quoteStarted = false;
					}
				}
				else
				{
					if (line[pos] == '"')
					{
						// Flushes any token written directly before the quote.
						ExtractValue(line, posBegin, posEnd);
						posBegin = pos + 1;
						quoteInLine = true;						
					}
				}

				if ((line[pos] == '(') && !quoteInLine && !quoteStarted)
				{
					ExtractValue(line, posBegin, posEnd);
					posBegin = pos + 1;
					// The new child is tagged with the line number of its opening parenthesis.
					currentNode = currentNode.AddChild(currentLineNumber);
				}
				else if ((line[pos] == ')') && !quoteInLine && !quoteStarted)
				{
					ExtractValue(line, posBegin, posEnd);
					posBegin = pos + 1;
					currentNode = currentNode.Parent;
				}
				else if ((line[pos] == ' ') && !quoteInLine && !quoteStarted)
				{
					ExtractValue(line, posBegin, posEnd);
					posBegin = pos + 1;
				}
				else if ((line[pos] == ';') && !quoteInLine && !quoteStarted)
				{
					// The rest of the line from posBegin, semicolon included, is added as one
					// value and the line ends here. Example: after the ")" in "(a b) ; x", the
					// parent node gets the value "; x".
					ExtractValue(line, posBegin, line.Length);
					return;
				}

				posEnd = pos + 1;
			}

			if (quoteInLine)
			{
				if (quoteStarted)
				{
					AddToCurrentValue(line, posBegin, posEnd);
					quoteStarted = false;
				}
				else
				{
					// A quote opened on this line is still open: its text so far is kept in
					// currentValue, and later lines are appended to it.
					quoteStarted = quoteInLine;
					currentValue = GetStringBetweenPositions(line, posBegin, posEnd);
				}
			}
			else 
			{
				if (quoteStarted)
				{
					AddToCurrentValue(line, posBegin, posEnd);
				}
				else
				{
					// Flushes the last token of the line.
					ExtractValue(line, posBegin, posEnd);
				}
			}
		}

		public event ProgressDelegate OnProgress;

		private void BWCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			if (e.Error != null)
			{
				Status = LoaderStatus.Error;
				return;
			}
			if (e.Cancelled)
			{
				Status = LoaderStatus.Cancelled;
				return;
			}
			Status = LoaderStatus.Succeed;
			return;
		}

		private void BWProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			// Runs only when OnProgress is set, because DoProgress reports only then. A handler
			// that sets Cancel requests cancellation, and the worker stops after its current line.
			ProgressEventArgs eventArgs = (ProgressEventArgs)e.UserState;
			OnProgress(this, eventArgs);

			if (eventArgs.Cancel)
			{
				backgroundWorker.CancelAsync();
			}
		}
	
		private void DoProgress(out bool cancel)
		{
			cancel = false;
			if (OnProgress != null)
			{
				ProgressEventArgs eventArgs = new ProgressEventArgs(totalCount, processedCount);
				if (backgroundWorker != null)
				{
					// Example: 512 of 2048 bytes reports 25 percent.
					int progressPercentage = (int)(((float)processedCount / totalCount) * 100);
					backgroundWorker.ReportProgress(progressPercentage, eventArgs);
					cancel = backgroundWorker.CancellationPending;
				}
				else
				{
					// Without a worker, the handler is called directly and its Cancel flag ends
					// the load.
					OnProgress(this, eventArgs);
					cancel = eventArgs.Cancel;
				}
			}
		}

		private void LineProcessed(int byteCount, out bool cancel)
		{
			processedCount += byteCount;
			DoProgress(out cancel);
		}

		private BackgroundWorker backgroundWorker;
		private long totalCount;
		private long processedCount;
	}

}
