/*
 * Avalonia user control whose code-behind only loads its markup-defined layout when constructed.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Markup.Xaml;
using Avalonia.Markup.Xaml.MarkupExtensions;
using QS.Project.Converters;
using ValmeTor.Data.Models;

namespace ValmeTor.Views.Reference
{
	public partial class AccountView : UserControl
	{
		public AccountView()
		{
			// Named controls from the markup cannot be used before this call.
			this.InitializeComponent();
		}
	}
}
