/*
 * Generates C# source text for a factory class that builds one entity object from a data reader
 * row. The constructor stores the target namespace, entity and command. Callers may add namespaces
 * to Imports before calling Build. Build emits fixed using lines, then those imports, then a class
 * implementing IDomainObjectFactory of the entity type, whose Construct method sets one property
 * per output mapping of the command.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Data;

namespace EntLibRepositoryGen.Repository
{
	public class EntityFactory
	{
		#region Private Fields

		string _namespace;
		List<string> _imports;
		RepEntity _entity;
		RepCommand _command;

		#endregion

		#region Public Properties

		public string Namespace
		{
			get { return _namespace; }
			set { _namespace = value; }
		}

		public List<string> Imports
		{
			get { return _imports; }
			set { _imports = value; }
		}

		public string EntityFactoryName
		{
			// The name is built from the command's method name plus "Factory", so a Command must
			// be set before this is read or Build runs.
			get { return EntityString.FormatEntity(Command.MethodName + "Factory"); }
		}

		public RepEntity Entity
		{
			get { return _entity; }
			set { _entity = value; }
		}

		public RepCommand Command
		{
			get { return _command; }
			set { _command = value; }
		}

		#endregion

		#region Constructors

		public EntityFactory(string _namespace, RepEntity entity, RepCommand command)
		{
			this._namespace = _namespace;
			this._entity = entity;
			this._command = command;
			// Imports starts empty so Build can loop over it directly; setting it to null would
			// make Build throw.
			Imports = new List<string>();
		}

		#endregion

		#region Public Methods

		public string Build()
		{
			StringBuilder builder = new StringBuilder();

			builder.Append("using System;" + Environment.NewLine);
			builder.Append("using System.Text;" + Environment.NewLine);
			builder.Append("using System.Collections.Generic;" + Environment.NewLine);
			builder.Append("using System.Data;" + Environment.NewLine);
			foreach (string import in Imports)
			{
				builder.Append("using " + import + ";" + Environment.NewLine);
			}
			builder.Append(Environment.NewLine);
			builder.Append("namespace " + Namespace + Environment.NewLine);
			builder.Append("{" + Environment.NewLine);
			builder.Append("\tpublic class " + EntityFactoryName + " : IDomainObjectFactory<" + this.Entity.EntityName  + ">" + Environment.NewLine);
			builder.Append("\t{" + Environment.NewLine);
			builder.Append("\t\tpublic " + Entity.EntityName + " Construct(IDataReader reader)" + Environment.NewLine);
			builder.Append("\t\t{" + Environment.NewLine);
			// The local variable name comes from EntityString.FormatVariable. Every later line
			// that assigns or returns it must use the same expression.
			builder.Append("\t\t\t" + Entity.EntityName + " " + EntityString.FormatVariable(Entity.EntityName) + " = new " + Entity.EntityName + "();" + Environment.NewLine);
			
			foreach (RepColumnMapping mapping in Command.OutputMappings)
			{
				// Nullable columns get a DBNull guard, so the property keeps its default value
				// when the column is null. Other columns are converted unconditionally.
				if (mapping.IsNullable)
				{
					builder.Append(Environment.NewLine);
					// The reader is indexed by ParameterName, so that name must match a column in
					// the result set.
					builder.Append("\t\t\tif(reader[\"" + mapping.ParameterName + "\"] != DBNull.Value)" + Environment.NewLine);
					builder.Append("\t\t\t\t" + EntityString.FormatVariable(Entity.EntityName) + "." + mapping.PropertyName + " = " + RepHelper.BuildConvertParameter(mapping.ParameterName, mapping.ParameterType) + ";" + Environment.NewLine);
				}
				else
				{
					builder.Append("\t\t\t" + EntityString.FormatVariable(Entity.EntityName) + "." + mapping.PropertyName + " = " + RepHelper.BuildConvertParameter(mapping.ParameterName, mapping.ParameterType) + ";" + Environment.NewLine);
				}
			}

			// Assignments follow OutputMappings order. With no mappings, Construct just returns a
			// new instance.
			builder.Append("\t\t\treturn " + EntityString.FormatVariable(Entity.EntityName) + ";" + Environment.NewLine);
			builder.Append("\t\t}" + Environment.NewLine);
			builder.Append("\t}" + Environment.NewLine);
			builder.Append("}" + Environment.NewLine);

			return builder.ToString();
		}

		#endregion
	}
}
