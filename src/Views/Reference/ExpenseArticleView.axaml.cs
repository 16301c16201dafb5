/*
 * Avalonia user control code-behind whose constructor just builds the control from its matching
 * XAML markup.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace ValmeTor.Views.Reference
{
    public partial class ExpenseArticleView : UserControl
    {
        public ExpenseArticleView()
        {
            this.InitializeComponent();
        }
    }
}
