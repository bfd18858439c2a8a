// Stand-in for the Parse SDK's ParseQuery<T> and ParseQueryExtensions (the Parse backend, not
// rebuilt; see ParseHost.cs). A query is evaluated against the server's rows when it runs; each
// run hands back fresh client copies. FirstAsync with no match is a failed task, as on the real
// server, so a continuation's t.Result throws.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Threading.Tasks;

namespace Parse
{
	public class ParseQuery<T> where T : ParseObject
	{
		readonly string className;
		readonly List<Func<T, bool>> filters;

		public ParseQuery(string className) : this(className, new List<Func<T, bool>>()) { }

		ParseQuery(string className, List<Func<T, bool>> filters)
		{
			this.className = className;
			this.filters = filters;
		}

		public ParseQuery<T> WhereEqualTo(string key, object value)
		{
			return With(o => o.data.TryGetValue(key, out object v) && ParseObject.ValuesEqual(v, value));
		}

		public Task<T> FirstAsync()
		{
			T first = Find().FirstOrDefault();
			return first != null ? Task.FromResult(first)
				: Task.FromException<T>(new InvalidOperationException("No results matched the query."));
		}

		public Task<int> CountAsync() { return Task.FromResult(Find().Count()); }

		public Task<T> GetAsync(string objectId)
		{
			return With(o => o.ObjectId == objectId).FirstAsync();
		}

		internal ParseQuery<T> With(Func<T, bool> filter)
		{
			return new ParseQuery<T>(className, new List<Func<T, bool>>(filters) { filter });
		}

		// Rows in the order they were created; a filter that throws on a row (a missing key) does not match it.
		internal IEnumerable<T> Find()
		{
			foreach (var row in ParseHost.Table(className).ToList())
			{
				T o = (T)ParseObject.FromRow(className, row.Key, row.Value);
				if (filters.All(f => { try { return f(o); } catch (Exception) { return false; } }))
					yield return o;
			}
		}
	}

	public static class ParseQueryExtensions
	{
		// LINQ `where` over a query: the predicate is run on each row, with == between two
		// references (x["key"] == value is object == object in C#) compared by value.
		public static ParseQuery<TSource> Where<TSource>(this ParseQuery<TSource> source, Expression<Func<TSource, bool>> predicate)
			where TSource : ParseObject
		{
			var byValue = (Expression<Func<TSource, bool>>)new ValueEquality().Visit(predicate);
			return source.With(byValue.Compile());
		}

		sealed class ValueEquality : ExpressionVisitor
		{
			static readonly MethodInfo valuesEqual = typeof(ParseObject).GetMethod("ValuesEqual", BindingFlags.NonPublic | BindingFlags.Static);

			protected override Expression VisitBinary(BinaryExpression node)
			{
				node = (BinaryExpression)base.VisitBinary(node);
				if ((node.NodeType != ExpressionType.Equal && node.NodeType != ExpressionType.NotEqual)
					|| node.Method != null || node.Left.Type.IsValueType || node.Right.Type.IsValueType)
					return node;
				Expression equal = Expression.Call(valuesEqual, Expression.Convert(node.Left, typeof(object)), Expression.Convert(node.Right, typeof(object)));
				return node.NodeType == ExpressionType.Equal ? equal : Expression.Not(equal);
			}
		}
	}
}
