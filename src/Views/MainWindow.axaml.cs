using Avalonia.Controls;
using Avalonia.Interactivity;
using QS.Navigation;

namespace ValmeTor.Views;

/// <summary>A menu that opens the pages, and a tab per open page.</summary>
public partial class MainWindow : Window
{
	public MainWindow(INavigationManager navigation)
	{
		InitializeComponent();
		DataContext = navigation;
	}

	INavigationManager Navigation => (INavigationManager)DataContext;

	void Open(object sender, RoutedEventArgs e) => Navigation.OpenViewModel((Type)((MenuItem)sender).Tag);

	void Close(object sender, RoutedEventArgs e) => Navigation.CloseViewModel(((OpenPage)((Control)sender).DataContext).ViewModel);
}
