/*
 * Avalonia user control code-behind; its constructor only loads the control's paired markup.
 */
namespace ValmeTor.Journal.Views.Reference
{
	public partial class AccountJournalGridView : Avalonia.Controls.UserControl
	{
		public AccountJournalGridView()
		{
			InitializeComponent();
		}
	}
}
