/*
 * Provides a horizontal pair of Save and Cancel buttons whose commands follow this control's Save
 * and Cancel properties, so a card view only sets two commands.
 */
using System.Windows.Input;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Layout;

namespace ValmeTor.Views;

/// <summary>The Save and Cancel buttons of a card.</summary>
public class CardButtons : UserControl
{
	public static readonly StyledProperty<ICommand> SaveProperty = AvaloniaProperty.Register<CardButtons, ICommand>(nameof(Save));

	public static readonly StyledProperty<ICommand> CancelProperty = AvaloniaProperty.Register<CardButtons, ICommand>(nameof(Cancel));

	public CardButtons()
	{
		// The [!…] = this[!…] binding ties the button's command to this control's property, so a
		// later change of Save or Cancel still reaches the button.
		var save = new Button { Content = "Сохранить", Classes = { "primary" }, [!Button.CommandProperty] = this[!SaveProperty] };
		var cancel = new Button { Content = "Отмена", [!Button.CommandProperty] = this[!CancelProperty] };
		Content = new StackPanel { Orientation = Orientation.Horizontal, Spacing = 8, Children = { save, cancel } };
	}

	public ICommand Save {
		get => GetValue(SaveProperty);
		set => SetValue(SaveProperty, value);
	}

	public ICommand Cancel {
		get => GetValue(CancelProperty);
		set => SetValue(CancelProperty, value);
	}
}
