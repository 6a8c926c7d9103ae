/*
 * Describes one generated entity as a name plus separate collections of fields, properties and
 * commands, each created empty by either constructor so callers can add to them at once.
 */
namespace EntLibRepositoryGen.Repository
{
    public class RepEntity
    {
        private string _entityName;
        private RepFieldCollection _fields;
        private RepPropertyCollection _properties;
        private RepCommandCollection _commands;

        public string EntityName
        {
            get { return _entityName; }
            set { _entityName = value; }
        }

        public RepFieldCollection Fields  
        {
            get { return _fields; }
            set { _fields = value; }
        }

        public RepPropertyCollection Properties
        {
            get { return _properties; }
            set { _properties = value; }
        }

        public RepCommandCollection Commands
        {
            get { return _commands; }
            set { _commands = value; }
        }

        /// <summary>
        /// Leaves EntityName null; the three collections start empty, though the public setters can
        /// later replace them with any value, including null.
        /// </summary>
        public RepEntity()
        {
            Fields = new RepFieldCollection();
            Properties = new RepPropertyCollection();
            Commands = new RepCommandCollection();
        }

        
        /// <summary>
        /// Sets EntityName and creates the same three empty collections as the parameterless
        /// constructor.
        /// </summary>
        public RepEntity(string entityName, string tableName)
        {
            EntityName = entityName;
            Fields = new RepFieldCollection();
            Properties = new RepPropertyCollection();
            Commands = new RepCommandCollection();
        }
    }
}
