/*
 * Immutable pair of a container id and name. It requires a valid id and a non-blank name. For a
 * container named Main with id 3, ToString gives "Main (Id: 3)".
 */
namespace FendaVia.Em2s.TimeSeries
{
    public sealed class TimeSeriesDataContainer
    {
        public TimeSeriesDataContainer(int id, string name)
        {
            ValidationHelper.IsValidId(id, "id");
            ValidationHelper.IsNotNullOrWhiteSpace(name, "name");

            this.id = id;
            this.name = name;
        }

        public int Id => this.id;

        public string Name => this.name;

        public override string ToString()
        {
            return $"{this.Name} (Id: {this.Id})";
        }

        private readonly int id;
        private readonly string name;
    }
}
