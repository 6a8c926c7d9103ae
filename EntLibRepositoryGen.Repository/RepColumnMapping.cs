/*
 * Pairs a command parameter (name, type name, direction and size) with an entity property (name
 * and type name), and adds nullable, id and identity flags. Types are held as strings, not Type
 * objects. The parameterless constructor leaves the strings null, the flags false and the size
 * zero, and callers fill it in through the setters. The full constructor sets every member in one
 * call.
 */
using System.Data;

namespace EntLibRepositoryGen.Repository
{
    public class RepColumnMapping
    {
        #region Fields
        private string _parameterName;
        private string _propertyName;
        private string _parameterType;
        private string _propertyType;
        private bool _isNullable;
        private bool _isId;
        private bool _isIdentity;
        /// <summary>
        /// Uses the System.Data enum, so the value says whether the parameter is input, output,
        /// both or a return value.
        /// </summary>
        private ParameterDirection _parameterDirection;
        private int _parameterSize;
        #endregion

        #region Propetes
        public string ParameterName
        {
            get { return _parameterName; }
            set { _parameterName = value; }
        }

        public string PropertyName
        {
            get { return _propertyName; }
            set { _propertyName = value; }
        }

        public string ParameterType
        {
            get { return _parameterType; }
            set { _parameterType = value; }
        }

        public string PropertyType
        {
            get { return _propertyType; }
            set { _propertyType = value; }
        }

        public bool IsNullable
        {
            get { return _isNullable; }
            set { _isNullable = value; }
        }

        public bool IsId
        {
            get { return _isId; }
            set { _isId = value; }
        }

        public bool IsIdentity
        {
            get { return _isIdentity; }
            set { _isIdentity = value; }
        }
        public ParameterDirection ParameterDirection
        {
            get { return _parameterDirection; }
            set { _parameterDirection = value; }
        }

        public int ParameterSize
        {
            get { return _parameterSize; }
            set { _parameterSize = value; }
        }
        #endregion
        #region Constructors
        public RepColumnMapping() { }

        /// <summary>
        /// Positional callers must follow this order, where direction and size come before the id
        /// and identity flags, unlike the order in which the properties are declared.
        /// </summary>
        public RepColumnMapping(string parameterName, string propertyName, string parameterType, string propertyType,
                             bool isNullable, ParameterDirection parameterDirection, int parameterSize,
                             bool isId, bool isIdentity)
        {
            this.ParameterName = parameterName;
            this.PropertyName = propertyName;
            this.ParameterType = parameterType;
            this.PropertyType = propertyType;
            this.IsNullable = isNullable;
            this.ParameterDirection = parameterDirection;
            this.ParameterSize = parameterSize;
            this.IsId = isId;
            this.IsIdentity = isIdentity;
        }
        #endregion
    }
}
