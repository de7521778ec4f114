#define arraysupport
#define upsertsupport
#define poconly
#define copyreaderdata
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Data.Common;
using System.Data.SqlClient;
using System.Reflection;
using System.Reflection.Emit;
#if arraysupport
#endif

namespace PetaPoco
{
	#region IMapper

	// Interface to override type conversions when mapping POCO's to/from the database
	public interface IMapper
	{
		// Called when POCO's factory type/tablename are being determined
		void GetTableInfo(Type t, TableInfo ti);

		// Called to determine if a PropertyInfo should be mapped to a column or not
		bool MapPropertyToColumn(PropertyInfo pi, ref string columnName, ref bool resultColumn);

		// Called to get a convertor to handle conversion of type when reading/writing from database
		// Should return null if no custom converter is required (ie: rely on standard type mapping performed internally)
		// The return value is a Func<> for performance, it's called once per record
		Func<object, object> GetFromDbConverter(PropertyInfo pi, Type SourceType);
		Func<object, object> GetToDbConverter(Type SourceType);
	}
	public interface IMapper2 : IMapper
	{
		Func<object, object> GetFromDbConverter(Type DestType, Type SourceType);
	}
	#endregion

	#region Attributes

	// The table a POCO maps to
	public class TableNameAttribute : Attribute
	{
		public TableNameAttribute(string tableName)
		{
			Value = tableName;
		}
		public string Value;
	}

	// The primary key column of a POCO's table
	public class PrimaryKeyAttribute : Attribute
	{
		public PrimaryKeyAttribute(string primaryKey)
		{
			Value = primaryKey;
		}
		public string Value;
		public bool autoIncrement;
	}

	// A property that maps to no column
	public class IgnoreAttribute : Attribute
	{
	}

	// A POCO's table, as an IMapper sees it
	public class TableInfo
	{
	}

	#endregion

	#region Database

	// Runs SQL and maps rows to POCOs
	public class Database
	{
		ConnectionStringSettings _settings;

		// Takes a connection string name from the app's config
		public Database(string connectionStringName)
		{
			_settings = ConfigurationManager.ConnectionStrings[connectionStringName];
		}

		// Opens a connection and a command with args bound as @0, @1, ...
		DbCommand Command(string sql, object[] args)
		{
			var conn = DbProviderFactories.GetFactory(_settings.ProviderName).CreateConnection();
			conn.ConnectionString = _settings.ConnectionString;
			conn.Open();
			var cmd = conn.CreateCommand();
			cmd.CommandText = sql;
			for (int i = 0; i < args.Length; i++)
			{
				var p = cmd.CreateParameter();
				p.ParameterName = "@" + i;
				p.Value = args[i];
				cmd.Parameters.Add(p);
			}
			return cmd;
		}

		// Runs SQL that returns no rows
		public int Execute(string sql, params object[] args)
		{
			using (var cmd = Command(sql, args))
			using (cmd.Connection)
				return cmd.ExecuteNonQuery();
		}

		// Maps each row to new objects of the types in turn, moving on at a column that one lacks or has taken
		List<object[]> Read(string sql, params Type[] types)
		{
			var rows = new List<object[]>();
			using (var cmd = Command(sql, new object[0]))
			using (cmd.Connection)
			using (var r = cmd.ExecuteReader())
				while (r.Read())
				{
					var row = types.Select(Activator.CreateInstance).ToArray();
					var taken = new List<string>();
					for (int i = 0, n = 0; i < r.FieldCount; i++)
					{
						var name = r.GetName(i).ToUpper();
						var pi = Column(types[n], name);
						if ((pi == null || taken.Contains(name)) && n + 1 < types.Length)
						{
							pi = Column(types[++n], name);
							taken.Clear();
						}
						taken.Add(name);
						if (pi != null && !r.IsDBNull(i))
							pi.SetValue(row[n], Convert.ChangeType(r.GetValue(i), pi.PropertyType), null);
					}
					rows.Add(row);
				}
			return rows;
		}

		// The property a column maps to by name, ignoring case, unless [Ignore]d
		static PropertyInfo Column(Type t, string name)
		{
			var pi = t.GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
			return pi == null || pi.IsDefined(typeof(IgnoreAttribute), true) ? null : pi;
		}

		// Maps each row to a T
		public IEnumerable<T> Query<T>(string sql)
		{
			return Read(sql, typeof(T)).Select(row => (T)row[0]);
		}

		// Maps each row to a T1 and a T2, and hands the T2 to the T1's property of type T2
		public IEnumerable<T1> Query<T1, T2>(string sql)
		{
			var link = typeof(T1).GetProperties().First(pi => pi.PropertyType == typeof(T2));
			return Read(sql, typeof(T1), typeof(T2)).Select(row =>
			{
				link.SetValue(row[0], row[1], null);
				return (T1)row[0];
			}).ToList();
		}

		// Inserts a POCO into its table, but for an autoIncrement primary key
		public void Insert(object poco)
		{
			var t = poco.GetType();
			var pk = (PrimaryKeyAttribute)Attribute.GetCustomAttribute(t, typeof(PrimaryKeyAttribute));
			var columns = t.GetProperties().Where(pi => Column(t, pi.Name) != null && !(pk.autoIncrement && pi.Name == pk.Value)).ToList();
			Execute(string.Format("INSERT INTO {0} ({1}) VALUES (@{2})",
				((TableNameAttribute)Attribute.GetCustomAttribute(t, typeof(TableNameAttribute))).Value,
				string.Join(", ", columns.Select(pi => pi.Name)),
				string.Join(", @", columns.Select((pi, i) => i))),
				columns.Select(pi => pi.GetValue(poco, null)).ToArray());
		}
	}

	#endregion
}
