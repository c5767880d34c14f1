/*
 * Holds one event's ID, source, destination and parameter, set by RobotsManager.SendMessage and
 * read back through the ISchEvent getters.
 */
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils.RobotManager
{
	internal class SchEvent : ISchEvent
	{
		public object Source;
		public IRobot Destination;
		public ushort Id;
		public object Parameter;

		public ushort GetId()
		{
			return Id;
		}

		public IRobot GetDestination()
		{
			return Destination;
		}

		public object GetSource()
		{
			return Source;
		}

		public object GetParameter()
		{
			return Parameter;
		}
	}
}
