/*
 * Wraps one connection string in a read-write property that can be set at construction or later.
 */
namespace EntLibRepositoryGen.Gui
{
    /// <summary>
    /// Defines a the connection from a project
    /// </summary>
    public class RepProjectConnection
    {
        private string _connectionString;
        public string ConnectionString
        {
            get { return _connectionString; }
            set { _connectionString = value; }
        }

        /// <summary>
        /// Leaves ConnectionString null until it is set.
        /// </summary>
        public RepProjectConnection()
        { 
        
        }

        public RepProjectConnection(string connectionString)
        {
            _connectionString = connectionString;
        }
    }
}
