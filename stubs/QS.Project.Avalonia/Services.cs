// Stand-in for the outside QS framework: validation, the message window, entity change notices and enum titles.
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Reflection;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.ApplicationLifetimes;
using Avalonia.Data.Converters;
using Avalonia.Layout;
using Avalonia.Media;
using QS.Dialog;

namespace QS.Dialog
{
	public interface IInteractiveMessage
	{
		void ShowMessage(string message);
	}

	public class InteractiveMessage : IInteractiveMessage
	{
		public void ShowMessage(string message)
		{
			var ok = new Button { Content = "OK", HorizontalAlignment = HorizontalAlignment.Right };
			var window = new Window {
				Title = "Сообщение",
				SizeToContent = SizeToContent.WidthAndHeight,
				Content = new StackPanel {
					Margin = new Thickness(16),
					Spacing = 12,
					Children = { new TextBlock { Text = message, MaxWidth = 400, TextWrapping = TextWrapping.Wrap }, ok }
				}
			};
			ok.Click += (_, _) => window.Close();
			if (Application.Current?.ApplicationLifetime is IClassicDesktopStyleApplicationLifetime { MainWindow: { } owner })
				window.ShowDialog(owner);
			else
				window.Show();
		}
	}
}

namespace QS.Validation
{
	public interface IValidator
	{
		/// <summary>Checks the entity's DataAnnotations; on failure shows the messages and returns false.</summary>
		bool Validate(object entity);
	}

	public class Validator(IInteractiveMessage interactive) : IValidator
	{
		public bool Validate(object entity)
		{
			var results = new List<ValidationResult>();
			if (System.ComponentModel.DataAnnotations.Validator.TryValidateObject(entity, new ValidationContext(entity), results, true))
				return true;
			interactive.ShowMessage(string.Join(Environment.NewLine, results.Select(r => r.ErrorMessage)));
			return false;
		}
	}
}

namespace QS.DomainModel.NotifyChange
{
	public interface IEntityChangeWatcher
	{
		void Subscribe(object subscriber, Action onChange, params Type[] entityTypes);
		void Unsubscribe(object subscriber);
		void Notify(params Type[] entityTypes);
	}

	public class EntityChangeWatcher : IEntityChangeWatcher
	{
		readonly List<(object Subscriber, Action OnChange, Type[] EntityTypes)> subscriptions = new();

		public void Subscribe(object subscriber, Action onChange, params Type[] entityTypes) =>
			subscriptions.Add((subscriber, onChange, entityTypes));

		public void Unsubscribe(object subscriber) => subscriptions.RemoveAll(s => s.Subscriber == subscriber);

		public void Notify(params Type[] entityTypes)
		{
			foreach (var subscription in subscriptions.Where(s => s.EntityTypes.Intersect(entityTypes).Any()).ToList())
				subscription.OnChange();
		}
	}
}

namespace QS.Project.Converters
{
	/// <summary>Shows an enum value by its [Display(Name = …)].</summary>
	public class EnumTitleConverter : IValueConverter
	{
		public static EnumTitleConverter Instance { get; } = new();

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
			value is Enum item ? item.GetType().GetField(item.ToString())?.GetCustomAttribute<DisplayAttribute>()?.GetName() ?? item.ToString() : value;

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
			throw new NotSupportedException();
	}
}
