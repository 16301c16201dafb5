/*
 * Code-behind for an Avalonia user control whose constructor only loads its XAML layout.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace ValmeTor.Views.Reference
{
    public partial class DivisionView : UserControl
    {
        public DivisionView()
        {
            this.InitializeComponent();
        }
    }
}
