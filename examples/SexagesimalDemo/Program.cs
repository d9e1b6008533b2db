/*
 * Stacks an HmsTextBox and a DmsTextBox, filled from the command line, each above a label that
 * tracks what its Text returns.
 */
namespace ALRINO.Scheduler.Examples
{
	using System;
	using System.Windows.Forms;

	/// <summary>
	/// Shows an HmsTextBox and a DmsTextBox, each with the decimal value its Text gives back.
	/// Usage: SexagesimalDemo.exe [decimalHours] [decimalDegrees] [decimals]
	/// </summary>
	public static class Program
	{
		[STAThread]
		public static void Main(string[] args)
		{
			// A third argument that isn't a short makes short.Parse throw; without one, zero
			// decimals are used.
			short decimals = args.Length > 2 ? short.Parse(args[2]) : (short)0;
			HmsTextBox hours = new HmsTextBox();
			hours.Decimals = decimals;
			hours.Text = args.Length > 0 ? args[0] : "0";
			DmsTextBox degrees = new DmsTextBox();
			degrees.Decimals = decimals;
			degrees.Text = args.Length > 1 ? args[1] : "0";

			Form form = new Form();
			form.Text = "SexagesimalDemo";
			FlowLayoutPanel panel = new FlowLayoutPanel();
			panel.Dock = DockStyle.Fill;
			panel.FlowDirection = FlowDirection.TopDown;
			form.Controls.Add(panel);
			foreach (TextBox box in new TextBox[] { hours, degrees })
			{
				Label value = new Label();
				value.AutoSize = true;
				value.Text = box.Text;
				box.Width = 200;
				// Each foreach pass captures its own box and label, so the two handlers don't
				// share one.
				box.TextChanged += delegate { value.Text = box.Text; };
				panel.Controls.Add(box);
				panel.Controls.Add(value);
			}
			Application.Run(form);
		}
	}
}
