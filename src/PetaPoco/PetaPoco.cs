#define arraysupport
#define upsertsupport
#define poconly
#define copyreaderdata
using System;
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
}
