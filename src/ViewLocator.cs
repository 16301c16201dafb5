using Avalonia.Controls;
using Avalonia.Controls.Templates;
using QS.Journal;

namespace ValmeTor;

/// <summary>
/// Finds a view by its view model's name: X.ViewModels.Y.FooViewModel is shown by X.Views.Y.FooView, and a
/// journal FooJournalViewModel by the journal host around X.Views.Y.FooJournalGridView.
/// </summary>
public class ViewLocator : IDataTemplate
{
	public Control Build(object data)
	{
		var name = data.GetType().FullName.Replace(".ViewModels.", ".Views.");
		if (name.EndsWith("JournalViewModel"))
			return new JournalView(Create(name.Replace("JournalViewModel", "JournalGridView")));
		return Create(name[..^"Model".Length]);
	}

	static Control Create(string typeName) => (Control)Activator.CreateInstance(Type.GetType(typeName, true));

	public bool Match(object data) => data?.GetType().Name.EndsWith("ViewModel") == true;
}
