/*
 * Hands COM callers one shared change service: it is created on first request and then reused, so
 * every Entry instance returns that same object.
 */
using System.Runtime.InteropServices;
using Changes.Interfaces;

namespace Melnotro.WorkspaceManager.Changes
{
	public static class ChangeServiceFactory
	{
		private static ChangeService changeService;
		public static IChangeService ChangeService
		{
			get
			{
				return changeService ?? (changeService = new ChangeService());
			}
		}
	}
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	public class Entry : IChangeServiceFactory
	{
		public IChangeService GetChangeService()
		{
			return ChangeServiceFactory.ChangeService;
		}
	}
}
