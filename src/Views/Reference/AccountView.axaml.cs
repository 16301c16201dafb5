using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Markup.Xaml;
using Avalonia.Markup.Xaml.MarkupExtensions;
using QS.Project.Converters;
using ValmeTor.Data.Models;

namespace ValmeTor.Views.Reference
{
	/// <summary>
	/// Code-behind for the account edit card; layout and bindings come from AccountView.axaml,
	/// whose x:DataType expects an AccountViewModel as DataContext.
	/// </summary>
	public class AccountView : UserControl
	{
		public AccountView()
		{
			this.InitializeComponent();
		}

		[global::System.CodeDom.Compiler.GeneratedCode("Avalonia.Generators.NameGenerator.InitializeComponentCodeGenerator", "12.1.3.0")]
		[global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
		public void InitializeComponent(bool loadXaml = true)
		{
			if (loadXaml)
			{
				Avalonia.Markup.Xaml.XamlLoader.Load(this);
			}
		}
	}
}
