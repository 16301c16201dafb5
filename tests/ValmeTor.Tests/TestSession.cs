using Autofac;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Headless;
using Avalonia.Threading;
using Avalonia.VisualTree;
using QS.Dialog;
using QS.Navigation;
using QS.ViewModels.Control.EEVM;

[assembly: AvaloniaTestApplication(typeof(ValmeTor.Tests.TestSession))]

namespace ValmeTor.Tests;

/// <summary>The program as its start joins it, over a database of its own; messages are recorded instead of shown.</summary>
public sealed class TestSession : IDisposable, IInteractiveMessage
{
	public static AppBuilder BuildAvaloniaApp() => AppBuilder.Configure<App>().UseHeadless(new AvaloniaHeadlessPlatformOptions());

	public TestSession(string databasePath = null)
	{
		DatabasePath = databasePath ?? Path.Combine(Path.GetTempPath(), $"valmetor-{Guid.NewGuid()}.db");
		Container = Registrations.Build(DatabasePath, builder => builder.RegisterInstance(this).As<IInteractiveMessage>());
		Navigation = (NavigationManager)Container.Resolve<INavigationManager>();
	}

	public string DatabasePath { get; }
	public IContainer Container { get; }
	public NavigationManager Navigation { get; }
	public List<string> Messages { get; } = new();

	public void ShowMessage(string message) => Messages.Add(message);

	public T Open<T>(int id = 0) => (T)Navigation.OpenViewModel(typeof(T), new NamedParameter("id", id));

	/// <summary>Opens a card, fills it and presses Save.</summary>
	public T Save<T>(Action<T> fill) where T : class
	{
		var card = Open<T>();
		fill(card);
		((dynamic)card).SaveCommand.Execute(null);
		return card;
	}

	public static void Pick<T>(EntityEntryViewModel<T> entry, string title) where T : class =>
		entry.Entity = entry.Items.Single(item => item.ToString() == title);

	/// <summary>The texts that the view of a view model shows in a window.</summary>
	public static List<string> Texts(object content)
	{
		var window = new Window { Content = content, Width = 1800, Height = 900 };
		window.Show();
		Dispatcher.UIThread.RunJobs();
		var texts = window.GetVisualDescendants().OfType<TextBlock>().Select(t => t.Text).ToList();
		window.Close();
		return texts;
	}

	public void Dispose() => Container.Dispose();
}
