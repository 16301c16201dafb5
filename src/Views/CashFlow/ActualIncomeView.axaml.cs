/*
 * Avalonia user control code-behind that only loads its markup.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace ValmeTor.Views.CashFlow;

public partial class ActualIncomeView : UserControl
{
    /// <summary>
    /// Builds the visual tree from the paired XAML file.
    /// </summary>
    public ActualIncomeView() => InitializeComponent();
}
