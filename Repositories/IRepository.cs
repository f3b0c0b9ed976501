/*
 * Declares a generic data-access contract for entity classes with a parameterless constructor.
 * Most synchronous read, insert, update, delete and count members have a Task-returning twin.
 * Queries come back either as materialized lists or as SQLite TableQuery objects that can be
 * composed further.
 */
using EntitiesSQLite;
using SQLite;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;
namespace Repositories
{
	public interface IRepository<T> where T : class, new()
	{
		List<T> Get();
		T Get(int id);
		/// <summary>
		/// Both filters are optional and default to null; TValue is the key type of the orderBy
		/// expression.
		/// </summary>
		List<T> Get<TValue>(Expression<System.Func<T, bool>> predicate = null, Expression<System.Func<T, TValue>> orderBy = null);
		T Get(Expression<System.Func<T, bool>> predicate);
		TableQuery<T> AsQueryable();
		int Insert(T entity);
		int InsertAll(List<T> entities);
		int Update(T entity);
		int Delete(T entity);
		void DeleteAll();
		int Count();

		Task<List<T>> GetAsync();
		Task<T> GetAsync(int id);
		Task<List<T>> GetAsync<TValue>(Expression<System.Func<T, bool>> predicate = null, Expression<System.Func<T, TValue>> orderBy = null);
		Task<T> GetAsync(Expression<System.Func<T, bool>> predicate);
		AsyncTableQuery<T> AsQueryableAsync();
		Task<int> InsertAsync(T entity);
		Task<int> InsertAllAsync(List<T> entities);
		Task<int> UpdateAsync(T entity);
		Task<int> DeleteAsync(T entity);
		Task<int> CountAsync();
	}
}
