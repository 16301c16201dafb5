/*
 * Avalonia user control whose content comes entirely from its axaml markup.
 */
namespace ValmeTor.Views.Reference;

public partial class IncomeArticleView : Avalonia.Controls.UserControl
{
	public IncomeArticleView ()
	{
		// Loads that markup; without this call the control shows nothing.
		InitializeComponent ();
	}
}
