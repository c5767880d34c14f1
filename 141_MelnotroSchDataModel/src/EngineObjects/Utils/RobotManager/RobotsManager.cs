/*
 * Sends schematic events to registered robots ordered by priority. SendMessage wraps the source,
 * destination and data in a SchEvent and hands it to the destination robot, or to every robot in
 * ascending priority when there is none. Handle-based messages are first turned into objects
 * through the project's data model inside a read section. While BeginUpdate calls outnumber
 * EndUpdate calls, all messages are dropped. SetState_Default adds the standard robots.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.DataModel.Utils;
using Melnotro.Sch.Interfaces.Console;
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils.RobotManager
{
	public class RobotsManager : IRobotManager, ISch_RobotManager
	{
		/// <summary>
		/// Nesting depth of BeginUpdate; two BeginUpdate calls need two EndUpdate calls before
		/// messages flow again.
		/// </summary>
		private int updateCount;

		/// <summary>
		/// Orders by Priority alone, so the SortedSet treats two robots with equal priority as one
		/// element and ignores the second Add.
		/// </summary>
		private class RobotComparer : IComparer<Robot>
		{
			public int Compare(Robot x, Robot y)
			{
				if (x == y) return 0;
				if (y == null) return 0;
				if (x == null) return 0;
				return x.Priority.CompareTo(y.Priority);
			}
		}

		private readonly SortedSet<Robot> robots = new SortedSet<Robot>(new RobotComparer());

		public RobotsManager()
		{
		}

		public static RobotsManager Instance { get; } = new RobotsManager();

		private void Notify(ISchEvent schEvent)
		{
			var destination = schEvent.GetDestination();
			if (destination != null)
				destination.HandleEvent(ref schEvent);
			else
			{
				// Broadcasts run in ascending priority, for example SystemRobot at 9000 after
				// UndoRedoRobot at 5000.
				foreach (Robot robot in robots)
					robot?.HandleEvent(ref schEvent);
			}
		}

		public void SendMessage(object source, object destination, ushort messageId, object messageData)
		{
			if (updateCount > 0)
				return;

			// A message with ID 9 first sends a message with ID 16 carrying the same data, and
			// then is sent itself.
			if (messageId == 9)
				SendMessage(source, destination, (ushort)16, messageData);

			var schEvent = new SchEvent
			{
				Id = messageId,
				Source = source,
				Destination = destination as IRobot,
				Parameter = messageData
			};
			Notify(schEvent);
		}

		public void SendMessage(ISch_BasicContainer source, ISch_BasicContainer destination, ushort messageId,
			ISch_BasicContainer messageData)
		{
			// The destination argument is not passed on, so these messages always go to every
			// robot.
			SendMessage(source, null, messageId, messageData);
		}

		public void SendMessageByHandle(string source, string destination, ushort messageId, string messageData)
		{
			if (updateCount > 0)
				return;

			var project = source.GetProjectByDocumentPath();
			if (project == null)
				return;

			object sourceEx;
			object messageDataEx;
			
			var dataModel = project.DM_DataModel();
			dataModel.BeginRead();
			try
			{
				var iid = typeof(ISch_BasicContainer).GUID;
				// A failed lookup leaves null, and the message is still sent with that null source
				// or data.
				if (!dataModel.SupportsDocumentInterface(source, out sourceEx))
					sourceEx = null;
				if (!dataModel.SupportsInterface(messageData, out messageDataEx))
					messageDataEx = null;
			}
			finally
			{
				dataModel.EndRead();
			}

			SendMessage(sourceEx, null, messageId, messageDataEx);
		}

		public object GetStateRobotByName(string robotName)
		{
			// Matches names without regard to case and returns null when no robot matches.
			return robots.FirstOrDefault(robot => string.Equals(robot.Name, robotName, System.StringComparison.OrdinalIgnoreCase));
		}

		public void BeginUpdate()
		{
			updateCount++;
		}

		public void EndUpdate()
		{
			updateCount--;
		}

		public void SetState_Default()
		{
			robots.Add(new RobotSystem());
			robots.Add(new RobotComponentImplementation());
			robots.Add(new RobotViewNotifier());
			robots.Add(new RobotUndoRedo());
			robots.Add(new RobotDynamicCompilation());
			robots.Add(new RobotCrossOver());
			robots.Add(new RobotUpdateSelectionCentrePoint());
			robots.Add(new RobotCommentThreads());
		}
	}
}
