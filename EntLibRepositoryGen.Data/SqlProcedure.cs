/*
 * Describes a stored procedure as a name, a schema and two lists of SqlProcedureParameter values.
 * The input list is one object for the life of the procedure, so callers fill it by adding to it.
 * The output list can be replaced whole through its setter. Each parameter is set once in its
 * constructor and is read-only afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace EntLibRepositoryGen.Data
{
    /// <summary>
    /// A stored procedure: its parameters, and the columns of its result as OutputParameters.
    /// </summary>
    public class SqlProcedure
    {
        #region fields
        private string procedureName;
        private string procedureSchema;
        /// <summary>
        /// Created with the procedure and given no setter, so InputParameters never returns null.
        /// </summary>
        private SqlProcedureParameterCollection inputParameters = new SqlProcedureParameterCollection();
        /// <summary>
        /// Starts empty like the input list, but the OutputParameters setter can swap it for
        /// another list, null included.
        /// </summary>
        private SqlProcedureParameterCollection outputParameters = new SqlProcedureParameterCollection();
        #endregion

        #region properties
        public string ProcedureName
        {
            get { return this.procedureName; }
        }

        public string ProcedureSchema
        {
            get { return this.procedureSchema; }
        }

        public SqlProcedureParameterCollection InputParameters
        {
            get { return this.inputParameters; }
        }

        public SqlProcedureParameterCollection OutputParameters
        {
            get { return this.outputParameters; }
            set { this.outputParameters = value; }
        }
        #endregion

        #region constructors
        /// <summary>
        /// Both lists start empty; the name and schema are stored as given and cannot be changed
        /// afterwards.
        /// </summary>
        public SqlProcedure(string procedureName, string procedureSchema)
        {
            this.procedureName = procedureName;
            this.procedureSchema = procedureSchema;
        }
        #endregion
    }

    /// <summary>
    /// Collection of stored procedures
    /// </summary>
    public class SqlProcedureCollection : List<SqlProcedure>
    {
    }

    /// <summary>
    /// One parameter of a procedure. Its four values are stored as given, with no checks, and
    /// cannot be changed later.
    /// </summary>
    public class SqlProcedureParameter
    {
        #region fields
        private string parameterName;
        private string parameterType;
        private ParameterDirection parameterDirection;
        private int parameterSize;
        #endregion

        #region properties
        public string ParameterName
        {
            get { return this.parameterName; }
        }

        public string ParameterType
        {
            get { return this.parameterType; }
        }

        public ParameterDirection ParameterDirection
        {
            get { return this.parameterDirection; }
        }

        public int ParameterSize
        {
            get { return this.parameterSize; }
        }
        #endregion

        #region constructors
        public SqlProcedureParameter(string parameterName, string parameterType, ParameterDirection parameterDirection, int parameterSize)
        {
            this.parameterName = parameterName;
            this.parameterType = parameterType;
            this.parameterDirection = parameterDirection;
            this.parameterSize = parameterSize;
        }
        #endregion
    }

    /// <summary>
    /// Collection of procedure parameters
    /// </summary>
    public class SqlProcedureParameterCollection : List<SqlProcedureParameter>
    {
    }
}
