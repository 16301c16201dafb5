/*
 * Code-behind for the planned-income journal grid; it only loads its XAML.
 */
using Avalonia.Controls;

namespace ValmeTor.Journal.Views.CashFlow
{
	/// <summary>Журнал планируемых доходов</summary>
	public partial class PlannedIncomeJournalGridView : UserControl
	{
		public PlannedIncomeJournalGridView()
		{
			InitializeComponent();
		}
	}
}
