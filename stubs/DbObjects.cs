// Stand-in for the host's schema model (Devart.SytaTor.DbObjects, .DbObjects.MySql) and connection support:
// plain objects holding what the module reads of a MySQL table.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Devart.SytaTor.Interfaces;

namespace Devart.SytaTor
{
	public interface IDbColumnType
	{
		string Name { get; }
	}

	public interface IDbColumn
	{
		string Name { get; }
	}

	public interface IDbColumnCollection : IEnumerable
	{
		int Count { get; }
	}

	public interface IDbTable
	{
		string Name { get; }
		ICollection Triggers { get; }
	}

	public interface IServerInformation
	{
		bool IsPropertySupported(string name);
	}

	public interface IDataConnectionSupport
	{
		object DbObjectManager { get; }
		IServerInformation ServerInformation { get; }
		object GetProperty(string name);
		string[] GetDatabaseNames(bool checkAccess);
	}

	/// <summary>A connection's answers as set up by the host (or a test).</summary>
	public class DataConnectionSupport : IDataConnectionSupport, IServerInformation
	{
		public object DbObjectManager { get; set; } = new object();
		public IServerInformation ServerInformation { get { return this; } }
		public HashSet<string> SupportedProperties { get; } = new HashSet<string>();
		public Dictionary<string, object> Properties { get; } = new Dictionary<string, object>();
		public List<string> DatabaseNames { get; } = new List<string>();

		public bool IsPropertySupported(string name) { return SupportedProperties.Contains(name); }
		public object GetProperty(string name) { object value; Properties.TryGetValue(name, out value); return value; }
		public string[] GetDatabaseNames(bool checkAccess) { return DatabaseNames.ToArray(); }
	}
}

namespace Devart.SytaTor.Interfaces
{
	public enum SchemaType
	{
		Created,
		Existing
	}

	public interface IDbObjectCollection : IEnumerable
	{
		void CreateChildren(ArrayList objects, object parent, bool recursive, SchemaType schemaType, object filter);
	}
}

namespace Devart.SytaTor.Data
{
	/// <summary>
	/// A collection of schema objects filled on demand from the names it is given, with sub-collections
	/// of its own.
	/// </summary>
	public class DbObjectExtendedCollection : CollectionBase, IDbObjectCollection
	{
		private readonly Func<object> load;

		public DbObjectExtendedCollection(IEnumerable<object> source, params IDbObjectCollection[] subCollections)
		{
			load = () => source;
			SubCollections = subCollections.ToList();
		}

		public IList<IDbObjectCollection> SubCollections { get; }

		public void CreateChildren(ArrayList objects, object parent, bool recursive, SchemaType schemaType, object filter)
		{
			InnerList.Clear();
			foreach (object item in (IEnumerable<object>)load())
				InnerList.Add(item);
		}
	}
}

namespace Devart.SytaTor.DbObjects
{
	public class DbColumnType : IDbColumnType
	{
		public string Name { get; set; }
		public int Length { get; set; }
		public int? Precision { get; set; }
		public int? Scale { get; set; }
		public DbColumn Column { get; set; }
		public bool IsInteger { get; set; }
		public bool IsFloat { get; set; }
		public bool IsNumeric { get; set; }
		public bool IsDateTimeOffset { get; set; }
		public bool IsDateTime { get; set; }
		public bool IsString { get; set; }
		public bool IsText { get; set; }
		public bool IsBinary { get; set; }
		public bool IsBlob { get; set; }
		public bool IsTimeSpan { get; set; }

		public virtual string GetTypeString()
		{
			if (Precision.HasValue)
				return Scale.HasValue ? string.Format("{0}({1},{2})", Name, Precision, Scale) : string.Format("{0}({1})", Name, Precision);
			return Length > 0 ? string.Format("{0}({1})", Name, Length) : Name;
		}
	}

	public class DbColumn : IDbColumn
	{
		private DbColumnType dataType;

		public string Name { get; set; }
		public string ValidName { get { return Name; } }
		public string Collation { get; set; }
		public bool Nullable { get; set; } = true;
		public bool IsAutoIncrement { get; set; }
		public string DefaultValue { get; set; }

		public DbColumnType DataType
		{
			get { return dataType; }
			set
			{
				dataType = value;
				dataType.Column = this;
			}
		}
	}

	public class DbColumnCollection : List<DbColumn>, IDbColumnCollection
	{
		public DbColumnCollection() { }
		public DbColumnCollection(IEnumerable<DbColumn> columns) : base(columns) { }
	}

	public class DbCheckConstraint
	{
		public string Name { get; set; }
		public DbColumnCollection Columns { get; set; }
	}

	public class DbTable : IDbTable
	{
		public string Name { get; set; }
		public IDataConnectionSupport ConnectionSupport { get; set; }
		public DbColumnCollection Columns { get; } = new DbColumnCollection();
		public ArrayList Indexes { get; } = new ArrayList();
		public ArrayList Constraints { get; } = new ArrayList();
		public ICollection Triggers { get; set; } = new ArrayList();
		public bool CanTruncate { get; set; }
	}
}

namespace Devart.SytaTor.DbObjects.MySql
{
	public class MySqlColumnType : DbColumnType
	{
		public bool IsUnsigned { get; set; }
		public List<string> Values { get; } = new List<string>();
	}

	public class MySqlColumn : DbColumn
	{
		public bool IsBinary { get; set; }
	}

	public class MySqlTable : DbTable { }

	public class MySqlIndex
	{
		public string Name { get; set; }
		public bool Unique { get; set; }
		public DbColumnCollection Columns { get; set; }
	}

	public class MySqlUniqueKey
	{
		public string Name { get; set; }
		public bool Unique { get { return true; } }
		public DbColumnCollection Columns { get; set; }
	}

	public class MySqlTrigger
	{
		public string Name { get; set; }
		public string Event { get; set; }
	}

	public class MySqlDatabase
	{
		public MySqlDatabase(string name) { Name = name; }
		public string Name { get; }
	}
}
