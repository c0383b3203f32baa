using System.ComponentModel;
using System.Windows.Forms;

namespace Controls
{
	/// <summary>
	/// A tab control without tabs: of its managed panels only the selected one is shown; with no
	/// panel selected nothing is shown.
	/// </summary>
	public class PanelManager : Control
	{
		private ManagedPanel selectedPanel;

		/// <summary>
		/// Index of the selected panel among the controls; -1 when none is selected.
		/// </summary>
		[DefaultValue(-1)]
		public int SelectedIndex
		{
			get { return selectedPanel == null ? -1 : Controls.IndexOf(selectedPanel); }
			set { SelectedPanel = value >= 0 && value < Controls.Count ? Controls[value] as ManagedPanel : null; }
		}

		public ManagedPanel SelectedPanel
		{
			get { return selectedPanel; }
			set
			{
				selectedPanel = value;
				foreach (Control control in Controls)
					control.Visible = control == value;
			}
		}

		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			e.Control.Dock = DockStyle.Fill;
			e.Control.Visible = e.Control == selectedPanel;
		}
	}

	/// <summary>
	/// A page of a PanelManager.
	/// </summary>
	public class ManagedPanel : ScrollableControl
	{
	}
}
