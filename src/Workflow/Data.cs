/*
 * Holds a named connection string and its data source kind; DatabaseActivity connects with
 * ConnectionStringText.
 */
namespace MIBERA.Workflow.Data
{
    public enum DatasourceType
    {
        ERP,
    }

    public class ConnectionString
    {
        public string ConnectionStringText { get; set; }

        public DatasourceType DatasourceType { get; set; }

        public string Name { get; set; }
    }
}
