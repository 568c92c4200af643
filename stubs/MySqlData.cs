// Stand-in for the Devart.Data.MySql driver: the connection string builder hands its parsing on to the
// MySqlConnector package; the provider-specific value types are only compared by type.
using System.Data.Common;

namespace Devart.Data.MySql
{
	public class MySqlConnectionStringBuilder : DbConnectionStringBuilder
	{
		private readonly MySqlConnector.MySqlConnectionStringBuilder parsed = new MySqlConnector.MySqlConnectionStringBuilder();

		public MySqlConnectionStringBuilder() { }

		public MySqlConnectionStringBuilder(string connectionString)
		{
			ConnectionString = connectionString;
		}

		public override object this[string keyword]
		{
			get { return parsed[keyword]; }
			set
			{
				parsed[keyword] = value;
				base[keyword] = value;
			}
		}

		public override bool TryGetValue(string keyword, out object value)
		{
			return parsed.TryGetValue(keyword, out value);
		}

		public override void Clear()
		{
			parsed.Clear();
			base.Clear();
		}

		public string Host
		{
			get { return parsed.Server; }
		}
	}

	public struct MySqlDateTime { }

	public struct MySqlDecimal { }

	public enum WkbGeometryType
	{
		POINT = 1,
		LINESTRING = 2,
		POLYGON = 3,
		MULTIPOINT = 4,
		MULTILINESTRING = 5,
		MULTIPOLYGON = 6,
		GEOMETRYCOLLECTION = 7
	}
}
