/*
 * Avalonia user control whose content is defined in its markup.
 */
using Avalonia.Controls;

namespace ValmeTor.Views.Templates
{
	public partial class AccrualTemplateView : UserControl
	{
		public AccrualTemplateView()
		{
			// Builds the markup-defined children; call before using them.
			this.InitializeComponent();
		}
	}
}
