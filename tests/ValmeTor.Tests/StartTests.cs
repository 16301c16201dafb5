/*
 * Headless UI tests that drive the main window and a card's button strip over a fresh TestSession,
 * as a user would. Clicking each menu item tagged with a view-model type must open a page of that
 * type with a rendered view. Cancel on a card's buttons must close its tab.
 */
using Avalonia.Controls;
using Avalonia.Headless.XUnit;
using Avalonia.Interactivity;
using Avalonia.LogicalTree;
using Avalonia.Threading;
using Avalonia.VisualTree;
using ValmeTor.ViewModels.Reference;
using ValmeTor.Views;

namespace ValmeTor.Tests;

public class StartTests
{
	[AvaloniaFact]
	public void EveryMenuItemOpensItsPageWithItsView()
	{
		using var session = new TestSession();
		var window = new MainWindow(session.Navigation);
		window.Show();
		// Only menu items whose Tag is a Type open pages, so untagged parent menus are left out of
		// the count.
		var items = window.GetLogicalDescendants().OfType<MenuItem>().Where(m => m.Tag is Type).ToList();
		Assert.Equal(16, items.Count);
		foreach (var item in items) {
			item.RaiseEvent(new RoutedEventArgs(MenuItem.ClickEvent));
			// Runs queued dispatcher work so the new page's view is in the visual tree before it
			// is searched.
			Dispatcher.UIThread.RunJobs();
			var viewModel = session.Navigation.Current.ViewModel;
			Assert.IsType((Type)item.Tag, viewModel);
			var view = window.GetVisualDescendants().OfType<UserControl>().First(c => c.DataContext == viewModel);
			Assert.Contains(view.GetVisualDescendants().Append(view), c => c.GetType().FullName.StartsWith("ValmeTor.") && c.GetType().Name.EndsWith("View"));
			Assert.NotEmpty(view.GetVisualDescendants().OfType<TextBlock>());
		}
		// Pages stay open between clicks, so each of the 16 clicks adds one page.
		Assert.Equal(16, session.Navigation.Pages.Count);
		window.Close();
	}

	[AvaloniaFact]
	public void CardButtonsCloseTheirTab()
	{
		using var session = new TestSession();
		var card = session.Open<AccountViewModel>();
		var buttons = new CardButtons { Cancel = card.CancelCommand };
		var window = new Window { Content = buttons };
		window.Show();
		// Finds the button by its caption and runs its command directly rather than raising a
		// click.
		buttons.GetVisualDescendants().OfType<Button>().Single(b => (string)b.Content == "Отмена").Command.Execute(null);
		// The card's tab was the only page, so Cancel leaves none.
		Assert.Empty(session.Navigation.Pages);
		window.Close();
	}
}
