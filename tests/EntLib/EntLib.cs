// Compile-only declaration of the Enterprise Library members that the generated DataAccess and
// BusinessLogic projects call (no such package is served here). The tests compile against it;
// nothing in it runs.
using System.Data;
using System.Data.Common;

namespace Microsoft.Practices.EnterpriseLibrary.Data
{
    public abstract class Database
    {
        public DbCommand GetStoredProcCommand(string storedProcedureName) { throw null; }
        public void AddInParameter(DbCommand command, string name, DbType dbType, object value) { }
        public void AddOutParameter(DbCommand command, string name, DbType dbType, int size) { }
        public object GetParameterValue(DbCommand command, string name) { throw null; }
        public IDataReader ExecuteReader(DbCommand command) { throw null; }
        public int ExecuteNonQuery(DbCommand command) { throw null; }
    }

    public static class DatabaseFactory
    {
        public static Database CreateDatabase(string name) { throw null; }
    }
}
