/*
 * Avalonia user control whose constructor only loads its AXAML-defined layout.
 */
using Avalonia.Controls;
using ValmeTor.ViewModels.Analytics;

namespace ValmeTor.Views.Analytics {
	public partial class DivisionDetailsView : UserControl {
		public DivisionDetailsView()
		{
			InitializeComponent();
		}
	}
}
