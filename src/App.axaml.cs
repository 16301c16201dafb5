/*
 * Loads the app's XAML and, under a classic desktop lifetime, builds the service container and
 * opens the main window with the navigation manager resolved from it.
 */
using Autofac;
using Avalonia;
using Avalonia.Controls.ApplicationLifetimes;
using Avalonia.Markup.Xaml;
using QS.Navigation;
using ValmeTor.Views;

namespace ValmeTor;

public partial class App : Application
{
	public override void Initialize() => AvaloniaXamlLoader.Load(this);

	public override void OnFrameworkInitializationCompleted()
	{
		if (ApplicationLifetime is IClassicDesktopStyleApplicationLifetime desktop)
			desktop.MainWindow = new MainWindow(Registrations.Build().Resolve<INavigationManager>());
		base.OnFrameworkInitializationCompleted();
	}
}
