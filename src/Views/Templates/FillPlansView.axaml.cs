/*
 * Avalonia user control whose layout comes entirely from its markup.
 */
using Avalonia.Controls;

namespace ValmeTor.Views.Templates
{
	public partial class FillPlansView : UserControl
	{
		public FillPlansView()
		{
			// Loads the markup-defined content into this control.
			InitializeComponent();
		}
	}
}
