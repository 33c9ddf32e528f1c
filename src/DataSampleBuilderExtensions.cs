/*
 * Fluent setters for any class implementing IDataSampleBuilder. Each setter checks the builder for
 * null, writes one property or one tag on it, and returns that same instance typed as the caller's
 * own builder type, so chained calls keep the concrete type. Each setter simply overwrites, so
 * when a chain sets the same flag twice the last call wins; for example, Ignore().DoNotIgnore()
 * leaves IsIgnored false.
 */
namespace FendaVia.Em2s.TimeSeries
{
    /// <summary>
    /// Provides a set of extension methods to create data samples.
    /// </summary>
    /// <example>
    /// <code>DataSample.Create(time, value).Ignore().Invalid().WithQuality(DataSampleQuality.Poor)</code>
    /// </example>
    public static class DataSampleBuilderExtensions
    {
        #region validity methods

        /// <summary>
        /// Same effect as WithValidity(true). Invalid below is the same as WithValidity(false).
        /// </summary>
        public static TDataSampleBuilder Valid<TDataSampleBuilder>(this TDataSampleBuilder builder)
            where TDataSampleBuilder : class, IDataSampleBuilder
        {
            ValidationHelper.IsNotNull(builder, "builder");

            builder.IsValid = true;
            return builder;
        }

        public static TDataSampleBuilder Invalid<TDataSampleBuilder>(this TDataSampleBuilder builder)
            where TDataSampleBuilder : class, IDataSampleBuilder
        {
            ValidationHelper.IsNotNull(builder, "builder");

            builder.IsValid = false;
            return builder;
        }

        #endregion
        #region ignore methods

        /// <summary>
        /// Same effect as WithIgnoredState(true). DoNotIgnore below is the same as
        /// WithIgnoredState(false).
        /// </summary>
        public static TDataSampleBuilder Ignore<TDataSampleBuilder>(this TDataSampleBuilder builder)
            where TDataSampleBuilder : class, IDataSampleBuilder
        {
            ValidationHelper.IsNotNull(builder, "builder");

            builder.IsIgnored = true;
            return builder;
        }

        public static TDataSampleBuilder DoNotIgnore<TDataSampleBuilder>(this TDataSampleBuilder builder)
            where TDataSampleBuilder : class, IDataSampleBuilder
        {
            ValidationHelper.IsNotNull(builder, "builder");

            builder.IsIgnored = false;
            return builder;
        }

        #endregion
        #region missing methods

        /// <summary>
        /// This method only ever sets the flag to true; no method in this class sets it back to
        /// false.
        /// </summary>
        public static TDataSampleBuilder Missing<TDataSampleBuilder>(this TDataSampleBuilder builder)
            where TDataSampleBuilder : class, IDataSampleBuilder
        {
            ValidationHelper.IsNotNull(builder, "builder");

            builder.IsMissing = true;
            return builder;
        }

        #endregion
        #region quality methods

        /// <summary>
        /// The quality value is stored here without any check.
        /// </summary>
        public static TDataSampleBuilder WithQuality<TDataSampleBuilder>(this TDataSampleBuilder builder, DataSampleQuality quality)
            where TDataSampleBuilder : class, IDataSampleBuilder
        {
            ValidationHelper.IsNotNull(builder, "builder");

            builder.Quality = quality;
            return builder;
        }

        #endregion
        #region tag methods

        /// <summary>
        /// Adds or replaces a tag that has a null value. It goes through the two-argument overload,
        /// which repeats both checks.
        /// </summary>
        public static TDataSampleBuilder WithTag<TDataSampleBuilder>(this TDataSampleBuilder builder, string name)
            where TDataSampleBuilder : class, IDataSampleBuilder
        {
            ValidationHelper.IsNotNull(builder, "builder");
            ValidationHelper.IsNotNullOrWhiteSpace(name, "name");

            return builder.WithTag(name, null);
        }

        public static TDataSampleBuilder WithTag<TDataSampleBuilder>(this TDataSampleBuilder builder, string name, string value)
            where TDataSampleBuilder : class, IDataSampleBuilder
        {
            ValidationHelper.IsNotNull(builder, "builder");
            ValidationHelper.IsNotNullOrWhiteSpace(name, "name");

            // An existing name has its value replaced instead of being added a second time. So
            // WithTag("a", "1").WithTag("a", "2") leaves a single tag "a" whose value is "2".
            if (builder.Tags.Contains(name))
            {
                builder.Tags[name] = value;
            }
            else
            {
                builder.Tags.Add(name, value);
            }
            return builder;
        }

        #endregion
        #region status methods

        /// <summary>
        /// Lets a caller pass the flag as a computed bool instead of choosing between Ignore and
        /// DoNotIgnore.
        /// </summary>
        public static TDataSampleBuilder WithIgnoredState<TDataSampleBuilder>(this TDataSampleBuilder builder, bool isIgnored)
            where TDataSampleBuilder : class, IDataSampleBuilder
        {
            ValidationHelper.IsNotNull(builder, "builder");

            builder.IsIgnored = isIgnored;
            return builder;
        }

        /// <summary>
        /// The bool form of Valid and Invalid.
        /// </summary>
        public static TDataSampleBuilder WithValidity<TDataSampleBuilder>(this TDataSampleBuilder builder, bool isValid)
            where TDataSampleBuilder : class, IDataSampleBuilder
        {
            ValidationHelper.IsNotNull(builder, "builder");

            builder.IsValid = isValid;
            return builder;
        }

        #endregion
    }
}
