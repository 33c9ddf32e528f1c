/*
 * Filter for container lookups. Name starts as null, which means no filtering by name, and any
 * value assigned to it must not be whitespace.
 */
namespace FendaVia.Em2s.TimeSeries
{
    public sealed class TimeSeriesDataContainerCriteria
    {
        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                ValidationHelper.IsNotWhiteSpace(value, "value");

                this.name = value;
            }
        }

        private string name;
    }
}
