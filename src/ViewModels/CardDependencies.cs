/*
 * Groups a unit of work, navigation, validation, messaging, entity change watching and an Autofac
 * scope into one record value.
 */
using QS.DomainModel.UoW;
using QS.Navigation;
using QS.Validation;
using QS.Dialog;
using QS.DomainModel.NotifyChange;
using Autofac;

namespace ValmeTor.ViewModels {
	public record CardDependencies(
		IUnitOfWork UnitOfWork,
		INavigationManager Navigation,
		IValidator Validator,
		IInteractiveMessage Interactive,
		IEntityChangeWatcher ChangeWatcher,
		ILifetimeScope Scope
	) { }
}
