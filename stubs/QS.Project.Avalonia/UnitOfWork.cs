// Stand-in for the outside QS framework: a unit of work over EF Core and SQLite, with lazy-loading proxies.
using Microsoft.EntityFrameworkCore;

namespace QS.DomainModel.UoW
{
	public interface IUnitOfWork : IDisposable
	{
		T GetById<T>(int id) where T : class;
		/// <summary>Tracked entities, for pickers and changes that are saved.</summary>
		IQueryable<T> GetAll<T>() where T : class;
		/// <summary>Untracked entities, so that a reload sees what other pages saved.</summary>
		IQueryable<T> Query<T>() where T : class;
		void Save(object entity);
		void Commit();
	}

	public class UnitOfWork(string databasePath, IEnumerable<Type> entityTypes) : DbContext, IUnitOfWork
	{
		protected override void OnConfiguring(DbContextOptionsBuilder options) =>
			options.UseLazyLoadingProxies().UseSqlite($"Data Source={databasePath}");

		protected override void OnModelCreating(ModelBuilder builder)
		{
			foreach (var type in entityTypes)
				builder.Entity(type);
		}

		public T GetById<T>(int id) where T : class => Find<T>(id);

		public IQueryable<T> GetAll<T>() where T : class => Set<T>();

		public IQueryable<T> Query<T>() where T : class => Set<T>().AsNoTracking();

		public void Save(object entity)
		{
			if (Entry(entity).State == EntityState.Detached)
				Add(entity);
		}

		public void Commit() => SaveChanges();
	}
}
