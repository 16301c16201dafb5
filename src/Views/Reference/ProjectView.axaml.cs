/*
 * Avalonia user control defined wholly by its paired axaml markup.
 */
namespace ValmeTor.Views.Reference;

public partial class ProjectView : Avalonia.Controls.UserControl
{
	public ProjectView ()
	{
		// Builds the control from that markup; skipping it leaves it empty.
		InitializeComponent ();
	}
}
