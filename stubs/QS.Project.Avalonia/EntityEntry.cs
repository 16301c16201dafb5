// Stand-in for the outside QS framework: an entity picker, a ComboBox over the entities of one type and a clear button.
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Data;
using Avalonia.Layout;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;

namespace QS.ViewModels.Control.EEVM
{
	public partial class EntityEntryViewModel<TEntity> : ObservableObject where TEntity : class
	{
		readonly Action<TEntity> set;

		public EntityEntryViewModel(IEnumerable<TEntity> items, Func<TEntity> get, Action<TEntity> set)
		{
			Items = items.ToList();
			entity = get();
			this.set = set;
		}

		public List<TEntity> Items { get; }

		[ObservableProperty]
		private TEntity entity;

		partial void OnEntityChanged(TEntity value) => set(value);

		[RelayCommand]
		void Clear() => Entity = null;
	}
}

namespace QS.Views.Control
{
	public class EntityEntryView : UserControl
	{
		public static readonly StyledProperty<object> ViewModelProperty =
			AvaloniaProperty.Register<EntityEntryView, object>(nameof(ViewModel));

		readonly DockPanel panel;

		public EntityEntryView()
		{
			var clear = new Button { Content = "✕", [!Button.CommandProperty] = new Binding("ClearCommand") };
			DockPanel.SetDock(clear, Dock.Right);
			var combo = new ComboBox {
				HorizontalAlignment = HorizontalAlignment.Stretch,
				Margin = new Thickness(0, 0, 4, 0),
				[!ItemsControl.ItemsSourceProperty] = new Binding("Items"),
				[!SelectingItemsControl.SelectedItemProperty] = new Binding("Entity") { Mode = BindingMode.TwoWay }
			};
			Content = panel = new DockPanel { Children = { clear, combo } };
		}

		public object ViewModel {
			get => GetValue(ViewModelProperty);
			set => SetValue(ViewModelProperty, value);
		}

		protected override void OnPropertyChanged(AvaloniaPropertyChangedEventArgs change)
		{
			base.OnPropertyChanged(change);
			if (change.Property == ViewModelProperty)
				panel.DataContext = ViewModel;
		}
	}
}
