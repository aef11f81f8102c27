using System;
using System.Windows.Forms;

namespace AutoClick
{
	internal static class Program
	{
		/// <summary>
		/// Ends the program once the run screen it was started with has closed, keeping the
		/// options that screen changed.
		/// </summary>
		private class ExitCallback : RunFormCompletedCallback
		{
			private SystemOptions m_systemOptions;

			public ExitCallback(SystemOptions systemOptions)
			{
				m_systemOptions = systemOptions;
			}

			public override void Completed()
			{
				// Saved before the thread exits, so options changed on the run screen are kept.
				m_systemOptions.Save();
				Application.ExitThread();
			}
		}

		/// <summary>
		/// With a configuration file as its argument the program opens that configuration's run
		/// screen; without one, the editor, whose options are saved when it closes.
		/// </summary>
		[STAThread]
		private static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);

			SystemOptions so = new SystemOptions();

			if (args.Length > 0)
			{
				string configFile = args[0];
				// Load needs a list box, but this one is never added to a form or shown.
				SystemSetup setup = new SystemSetup(so, new ListBox());
				bool namesChanged;

				// A negative result means the load failed. The program then ends without opening
				// any window.
				if (setup.Load(configFile, false, out namesChanged) < 0)
				{
					MessageBox.Show("Failed to load configuration '" + configFile + "'", "Load Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}

				RunForm rf = new RunForm();
				rf.Setup(new ExitCallback(so), configFile, setup.LoadPassword, setup, so);
				rf.RestoreSize();
				rf.Show();
				// This runs without a main form, so the loop outlives rf until ExitCallback calls
				// ExitThread.
				Application.Run();
			}
			else
			{
				AutoClickForm acf = new AutoClickForm();
				acf.SetSystemOptions(so);
				Application.Run(acf);
			}
		}
	}
}
