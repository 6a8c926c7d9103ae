/*
 * Describes an entity property by name, type name string and nullable, id and identity flags, the
 * same property-side details RepColumnMapping carries without its parameter side. With the
 * parameterless constructor, every string is null and every flag false until it is set.
 */
namespace EntLibRepositoryGen.Repository
{
    public class RepProperty
    {
        #region Filds
        private string _propertyName;
        private string _ctsType;
        private bool _isNullable;
        private bool _isId;
        private bool _isIdentity; 
        #endregion

        #region Propetes
        public string PropertyName
        {
            get { return _propertyName; }
            set { _propertyName = value; }
        }

        public string CtsType
        {
            get { return _ctsType; }
            set { _ctsType = value; }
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
        #endregion
    
        #region Constructors
        public RepProperty() { }

        /// <summary>
        /// The argument order isId, isNullable, isIdentity differs from the declaration order, so
        /// positional callers must match this signature exactly.
        /// </summary>
        public RepProperty(string propertyName, string ctsType, bool isId, bool isNullable,bool isIdentity)
        {
            PropertyName = propertyName;
            CtsType = ctsType;
            IsId = isId;
            IsNullable = isNullable;
            IsIdentity = isIdentity;

        }
        #endregion
    }
}
