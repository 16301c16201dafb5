/*
 * Avalonia user control with no logic beyond loading its markup layout when constructed.
 */
using Avalonia.Controls;

namespace ValmeTor.Journal.Views.Templates
{
	public partial class TemplateFilterView : UserControl
	{
		public TemplateFilterView()
		{
			InitializeComponent();
		}
	}
}
