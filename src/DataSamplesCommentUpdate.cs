/*
 * Describes a change to one comment. The validated id is fixed at construction, while Message and
 * Type can be set freely and are not checked.
 */
namespace FendaVia.Em2s.TimeSeries
{
    public class DataSamplesCommentUpdate
    {
        public DataSamplesCommentUpdate(int id)
        {
            ValidationHelper.IsValidId(id, "id");

            this.id = id;
        }

        public int Id
        {
            get { return this.id; }
        }

        public string Message { get; set; }

        public string Type { get; set; }

        private readonly int id;
    }
}
