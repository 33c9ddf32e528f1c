using System.Data;

namespace FendaVia.Em2s.TimeSeries;

/// <summary>
/// Represents a data sample table description information.
/// </summary>
public interface IDataSampleTableDescription
{
	/// <summary>
	/// Gets the name of the database stored procedure to delete data sample records.
	/// </summary>
	string DeleteDataSampleRecordStoredProcedureName
	{
		// The name of a stored procedure, not of a table.
		get;
	}

	/// <summary>
	/// Gets the database column type for the data sample value.
	/// </summary>
	DbType ValueType
	{
		get;
	}

	/// <summary>
	/// Gets the maximum allowed length for the data sample value.
	/// </summary>
	long? ValueMaxLength
	{
		// Null when the value type has no length limit.
		get;
	}
}
