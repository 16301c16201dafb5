/*
 * Code-behind whose constructor only loads the control's markup.
 */
using Avalonia.Controls;

namespace ValmeTor.Journal.Views.Reference;

public partial class ProjectFilterView : UserControl
{
	public ProjectFilterView()
	{
		this.InitializeComponent();
	}
}
