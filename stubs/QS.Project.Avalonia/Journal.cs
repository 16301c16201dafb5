// Stand-in for the outside QS framework: a journal page, Add and Edit over the project's grid view named dataGrid.
using System.Collections;
using Autofac;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Data;
using Avalonia.Layout;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using QS.DomainModel.NotifyChange;
using QS.DomainModel.UoW;
using QS.Navigation;

namespace QS.Journal
{
	public abstract partial class JournalViewModelBase<TEntity> : ObservableObject where TEntity : class
	{
		readonly INavigationManager navigation;
		readonly Type cardType;
		IList rows;

		protected JournalViewModelBase(IUnitOfWork unitOfWork, INavigationManager navigation, IEntityChangeWatcher changeWatcher,
			string title, Type cardType, ObservableObject filter = null)
		{
			UnitOfWork = unitOfWork;
			this.navigation = navigation;
			this.cardType = cardType;
			Title = title;
			Filter = filter;
			changeWatcher.Subscribe(this, Reload, typeof(TEntity));
			if (filter != null)
				filter.PropertyChanged += (_, _) => Reload();
		}

		protected IUnitOfWork UnitOfWork { get; }

		protected IQueryable<TEntity> Query => UnitOfWork.Query<TEntity>();

		public string Title { get; }

		public object Filter { get; }

		public IList Rows => rows ??= LoadRows().Cast<object>().ToList();

		protected abstract IEnumerable LoadRows();

		public void Reload()
		{
			rows = null;
			OnPropertyChanged(nameof(Rows));
		}

		[RelayCommand]
		void Add() => navigation.OpenViewModel(cardType);

		[RelayCommand]
		void Edit(object row)
		{
			if (row != null)
				navigation.OpenViewModel(cardType, new NamedParameter("id", row.GetType().GetProperty("Id").GetValue(row)));
		}
	}

	public class JournalView : UserControl
	{
		public JournalView(Control gridView)
		{
			var grid = gridView.FindControl<DataGrid>("dataGrid");
			grid[!DataGrid.ItemsSourceProperty] = new Binding("Rows");
			var add = new Button { Content = "Добавить", [!Button.CommandProperty] = new Binding("AddCommand") };
			var edit = new Button {
				Content = "Изменить",
				[!Button.CommandProperty] = new Binding("EditCommand"),
				[!Button.CommandParameterProperty] = new Binding("SelectedItem") { Source = grid }
			};
			grid.DoubleTapped += (_, _) => edit.Command?.Execute(grid.SelectedItem);
			var buttons = new StackPanel { Orientation = Orientation.Horizontal, Spacing = 8, Margin = new Thickness(8), Children = { add, edit } };
			var filter = new ContentControl { [!ContentProperty] = new Binding("Filter") };
			DockPanel.SetDock(buttons, Dock.Top);
			DockPanel.SetDock(filter, Dock.Top);
			Content = new DockPanel { Children = { buttons, filter, gridView } };
		}
	}
}
