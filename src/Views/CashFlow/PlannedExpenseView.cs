/*
 * Avalonia user control whose only code-behind loads its markup layout.
 */
using Avalonia.Controls;

namespace ValmeTor.Views.CashFlow
{
    public partial class PlannedExpenseView : UserControl
    {
        public PlannedExpenseView()
        {
            // Builds the controls declared in the paired XAML before use.
            InitializeComponent();
        }
    }
}
