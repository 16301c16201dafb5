using Autofac;
using QS.Dialog;
using QS.DomainModel.NotifyChange;
using QS.DomainModel.UoW;
using QS.Navigation;
using QS.Validation;
using ValmeTor.Data.Models;
using ValmeTor.ViewModels;

namespace ValmeTor;

/// <summary>The Autofac registrations of the program, that its start and the tests both use.</summary>
public static class Registrations
{
	/// <summary>
	/// Builds the container over the SQLite file at <paramref name="databasePath"/> (else VALMETOR_DB, else
	/// valmetor.db in the working folder) and creates its schema; <paramref name="configure"/> may replace services.
	/// </summary>
	public static IContainer Build(string databasePath = null, Action<ContainerBuilder> configure = null)
	{
		databasePath ??= Environment.GetEnvironmentVariable("VALMETOR_DB") ?? "valmetor.db";
		var entityTypes = typeof(Account).Assembly.GetTypes()
			.Where(t => t.Namespace == typeof(Account).Namespace && t.IsClass && !t.IsAbstract && !t.IsNested)
			.ToList();
		var builder = new ContainerBuilder();
		builder.Register(_ => new UnitOfWork(databasePath, entityTypes)).As<IUnitOfWork>().InstancePerLifetimeScope();
		builder.RegisterType<NavigationManager>().As<INavigationManager>().SingleInstance();
		builder.RegisterType<EntityChangeWatcher>().As<IEntityChangeWatcher>().SingleInstance();
		builder.RegisterType<InteractiveMessage>().As<IInteractiveMessage>().SingleInstance();
		builder.RegisterType<Validator>().As<IValidator>().SingleInstance();
		builder.RegisterType<CardDependencies>();
		builder.RegisterAssemblyTypes(typeof(Registrations).Assembly).Where(t => t.Name.EndsWith("ViewModel"));
		configure?.Invoke(builder);
		var container = builder.Build();
		using (var scope = container.BeginLifetimeScope())
			((UnitOfWork)scope.Resolve<IUnitOfWork>()).Database.EnsureCreated();
		return container;
	}
}
