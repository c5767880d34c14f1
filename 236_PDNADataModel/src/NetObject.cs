/*
 * Named net with a connection count and a flag for connection through polygons and planes.
 * ToString returns the name, so the net shows by name wherever it is converted to text.
 */
namespace PDNA.DataModel
{
    /// <summary>
    /// Data holder of Melnotro Net
    /// </summary>
    public class NetObject : PdnaObjectBase
	{
		private string name;
		public string Name
		{
			get => name;
			set => SetProperty(ref name, value);
		}

		private int connections;
		public int Connections
		{
			get => connections;
			set => SetProperty(ref connections, value);
		}

		private bool connectWithPolyAndPlanes;
		public bool ConnectWithPolyAndPlanes
		{
			get => connectWithPolyAndPlanes;
			set => SetProperty(ref connectWithPolyAndPlanes, value);
		}

		/// <summary>
		/// The poly and plane flag starts false and is set only through its property.
		/// </summary>
		public NetObject(string id, string name) : base(id)
        {
			Name = name;
			ConnectWithPolyAndPlanes = false;
        }

		public override string ToString()
		{
			return Name;
		}
	}
}
