/*
 * Avalonia user control code-behind holding no logic beyond loading its markup.
 */
namespace ValmeTor.Journal.Views.Reference
{
	public partial class ExpenseArticleJournalGridView : Avalonia.Controls.UserControl
	{
		public ExpenseArticleJournalGridView()
		{
			InitializeComponent();
		}
	}
}
