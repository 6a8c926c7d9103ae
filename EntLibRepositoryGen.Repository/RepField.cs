/*
 * Holds a field's name, its type name as a string, and nullable and id flags. The parameterless
 * constructor leaves the name and type null and both flags false, for callers that set the
 * properties afterwards.
 */
namespace EntLibRepositoryGen.Repository
{
    public class RepField
    {
        #region Filds
        private string _fieldName;
        private string _ctsType;
        private bool _isNullable; 
        private bool _isId;
        #endregion

        #region Propetes
        public string FieldName
        {
            get { return _fieldName; }
            set { _fieldName = value; }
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

        #endregion


        #region Constructors
        public RepField() { }

        /// <summary>
        /// The argument order is isId before isNullable, the reverse of how the flags are declared,
        /// so positional calls must follow it.
        /// </summary>
        public RepField(string fieldName, string ctsType, bool isId, bool isNullable)
        {
            FieldName = fieldName;
            CtsType = ctsType;
            IsId = isId;
            IsNullable = isNullable;
        }
        #endregion
    }
}
