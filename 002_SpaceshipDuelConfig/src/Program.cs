using System;
using System.Windows.Forms;

namespace SpaceshipDuelConfig
{
	/// <summary>
	/// Starts the settings form.
	/// </summary>
	internal static class Program
	{
		[STAThread]
		private static void Main()
		{
			Application.Run(new FormMain());
		}
	}
}
