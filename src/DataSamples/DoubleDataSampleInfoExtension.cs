namespace FendaVia.Em2s.TimeSeries.DataSamples;

/// <summary>
/// Provides operations for data sample status extraction.
/// </summary>
public static class DoubleDataSampleInfoExtension
{
	/// <summary>
	/// Converts to a <see cref="DataSampleStatus" />.
	/// </summary>
	/// <param name="status">The data sample information status.</param>
	/// <returns>The data sample status.</returns>
	/// <exception cref="NotSupportedException">The data sample information status is not supported.</exception>
	public static DataSampleStatus ConvertToDataSampleStatus(this DataSampleStatusInfo status)
	{
		// Maps each status by its matching named member; anything else throws.
		if (status == DataSampleStatusInfo.Raw)
		{
			return DataSampleStatus.Raw;
		}

		if (status == DataSampleStatusInfo.User)
		{
			return DataSampleStatus.User;
		}

		if (status == DataSampleStatusInfo.Reconstructed)
		{
			return DataSampleStatus.Reconstructed;
		}

		if (status == DataSampleStatusInfo.Estimated)
		{
			return DataSampleStatus.Estimated;
		}

		// Raised for any status outside the four handled members.
		throw new NotSupportedException();
	}

	/// <summary>
	/// Converts a data sample to dedicated double data sample information.
	/// </summary>
	/// <param name="dataSample">The data sample.</param>
	/// <returns>The instance.</returns>
	internal static DoubleDataSampleInfo ToDoubleDataSampleInfo(this DataSample<double> dataSample)
	{
		// Null passes through as null instead of throwing.
		if (dataSample == null)
		{
			return null;
		}

		// Tags are copied into a new array of name-value pairs, so the result does not track later
		// tag changes.
		var tags = dataSample.Tags.Select(t => new KeyValuePair<string, string>(t.Name, t.Value)).ToArray();

		var status = dataSample.Status.ConvertToDataSampleStatusInfo();

		// Missing samples get 0 instead of reading their value, matching the binary serializer.
		return new DoubleDataSampleInfo(dataSample.IsMissing ? 0 : dataSample.Value, dataSample.Time, dataSample.IsIgnored, dataSample.IsValid,
			dataSample.Quality, status, dataSample.IsMissing, tags, dataSample.UpdatedTime);
	}

	/// <summary>
	/// Converts to a <see cref="DataSampleStatusInfo" />.
	/// </summary>
	/// <param name="status">The data sample status.</param>
	/// <returns>The data sample information status.</returns>
	/// <exception cref="NotSupportedException">The data sample status is not supported.</exception>
	private static DataSampleStatusInfo ConvertToDataSampleStatusInfo(this DataSampleStatus status)
	{
		if (status == DataSampleStatus.Raw)
		{
			return DataSampleStatusInfo.Raw;
		}

		if (status == DataSampleStatus.User)
		{
			return DataSampleStatusInfo.User;
		}

		if (status == DataSampleStatus.Reconstructed)
		{
			return DataSampleStatusInfo.Reconstructed;
		}

		if (status == DataSampleStatus.Estimated)
		{
			return DataSampleStatusInfo.Estimated;
		}

		// Raised for a status with no matching info member.
		throw new NotSupportedException();
	}
}
