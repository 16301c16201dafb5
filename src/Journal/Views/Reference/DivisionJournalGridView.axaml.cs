/*
 * Avalonia user control whose layout and content come entirely from its markup.
 */
namespace ValmeTor.Journal.Views.Reference
{
	public partial class DivisionJournalGridView : Avalonia.Controls.UserControl
	{
		public DivisionJournalGridView()
		{
			InitializeComponent();
		}
	}
}
