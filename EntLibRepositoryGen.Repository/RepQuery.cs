namespace EntLibRepositoryGen.Repository
{
    /// <summary>
    /// The query a command runs; CommandText is the text or the procedure name.
    /// </summary>
    public class RepQuery
    {
        #region Filds
        private string _commandText;
        #endregion

        #region Propetes
        public string CommandText
        {
            get { return _commandText; }
            set { _commandText = value; }
        }
        #endregion

        #region Constructors
        public RepQuery(string commandText)
        {
            CommandText = commandText;
        }
        #endregion
    }

    /// <summary>
    /// A stored procedure query; the generated code calls it as Schema.CommandText.
    /// </summary>
    public class StoredProcedureQuery : RepQuery
    {
        #region Filds
        private string _schema;
        #endregion

        #region Propetes
        public string Schema
        {
            get { return _schema; }
            set { _schema = value; }
        }
        #endregion

        #region Constructors
        public StoredProcedureQuery(string commandText, string schema)
            : base(commandText)
        {
            Schema = schema;
        }
        #endregion
    }
}
