// Stand-in for the outside QS framework: pages are tabs of the main window, each resolved in its own Autofac scope.
using System.Collections.ObjectModel;
using Autofac;
using Autofac.Core;
using CommunityToolkit.Mvvm.ComponentModel;
using QS.DomainModel.NotifyChange;

namespace QS.Navigation
{
	public interface INavigationManager
	{
		object OpenViewModel(Type viewModelType, params Parameter[] parameters);
		void CloseViewModel(object viewModel);
	}

	public record OpenPage(object ViewModel, ILifetimeScope Scope);

	public partial class NavigationManager(ILifetimeScope root, IEntityChangeWatcher changeWatcher) : ObservableObject, INavigationManager
	{
		public ObservableCollection<OpenPage> Pages { get; } = new();

		[ObservableProperty]
		private OpenPage current;

		public object OpenViewModel(Type viewModelType, params Parameter[] parameters)
		{
			var scope = root.BeginLifetimeScope();
			var page = new OpenPage(scope.Resolve(viewModelType, parameters), scope);
			Pages.Add(page);
			Current = page;
			return page.ViewModel;
		}

		public void CloseViewModel(object viewModel)
		{
			var page = Pages.First(p => p.ViewModel == viewModel);
			Pages.Remove(page);
			changeWatcher.Unsubscribe(viewModel);
			page.Scope.Dispose();
		}
	}
}
