/*
 * Base of the edit cards. The constructor loads the entity by id, or creates a new one when the id
 * is 0. Save runs the OnSaving hook, validates the entity, saves and commits it, notifies watchers
 * of the entity type and closes the card. Cancel closes the card without saving.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using QS.ViewModels.Control.EEVM;

namespace ValmeTor.ViewModels;

/// <summary>A card: the entity loaded by id (0 for a new one), saved after validation, then closed.</summary>
public abstract partial class CardViewModelBase<TEntity> : ObservableObject where TEntity : class, new()
{
	protected CardViewModelBase(CardDependencies dependencies, int id, string title)
	{
		Dependencies = dependencies;
		// An id of 0 means a new entity; any other id is loaded from the unit of work.
		Entity = id == 0 ? new TEntity() : dependencies.UnitOfWork.GetById<TEntity>(id);
		Title = title;
	}

	protected CardDependencies Dependencies { get; }

	public TEntity Entity { get; }

	public string Title { get; }

	protected EntityEntryViewModel<T> Entry<T>(Func<T> get, Action<T> set) where T : class =>
		new(Dependencies.UnitOfWork.GetAll<T>(), get, set);

	protected virtual void OnSaving() { }

	[RelayCommand]
	void Save()
	{
		// Runs before validation, so a subclass can adjust the entity before it is checked.
		OnSaving();
		// When validation fails, the card stays open and nothing is saved.
		if (!Dependencies.Validator.Validate(Entity))
			return;
		Dependencies.UnitOfWork.Save(Entity);
		Dependencies.UnitOfWork.Commit();
		// Notifies only after the commit, so journals watching this type reload with the stored
		// data.
		Dependencies.ChangeWatcher.Notify(typeof(TEntity));
		Dependencies.Navigation.CloseViewModel(this);
	}

	[RelayCommand]
	void Cancel() => Dependencies.Navigation.CloseViewModel(this);
}
