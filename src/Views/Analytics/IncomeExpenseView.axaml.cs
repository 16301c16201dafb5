/*
 * Code-behind for an Avalonia user control whose constructor loads its XAML layout.
 */
using Avalonia.Controls;
using ValmeTor.ViewModels.Analytics;

namespace ValmeTor.Views.Analytics {
	public partial class IncomeExpenseView : UserControl {
		public IncomeExpenseView()
		{
			InitializeComponent();
		}
	}
}
