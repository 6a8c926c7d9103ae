using System;
using System.Text;
using System.Collections.Generic;

namespace EntLibRepositoryGen.Repository
{
	/// <summary>
	/// Generates the source text of the I[Entity]Repository interface that the class written by
	/// EntityRepository implements: one member per command, with the signature EntityRepository
	/// writes for it.
	/// </summary>
	public class InterfaceEntityRepository
	{
		#region Private Fields

		string _namespace;
		List<string> _imports;
		RepEntity _entity;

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

		public RepEntity Entity
		{
			get { return _entity; }
			set { _entity = value; }
		}

		#endregion

		#region Constructors

		public InterfaceEntityRepository(string _namespace, RepEntity entity)
		{
			this.Namespace = _namespace;
			this.Entity = entity;
			Imports = new List<string>();
		}

		#endregion

		#region Public Methods

		public string Build()
		{
			StringBuilder builder = new StringBuilder();

			builder.Append("using System;" + Environment.NewLine);
			builder.Append("using System.Collections.Generic;" + Environment.NewLine);

			foreach (string import in Imports)
			{
				builder.Append("using " + import + ";" + Environment.NewLine);
			}
			builder.Append(Environment.NewLine);
			builder.Append("namespace " + Namespace + Environment.NewLine);
			builder.Append("{" + Environment.NewLine);
			builder.Append("\tpublic interface I" + Entity.EntityName + "Repository" + Environment.NewLine);
			builder.Append("\t{" + Environment.NewLine);

			foreach (RepCommand repcommand in Entity.Commands)
			{
				builder.Append("\t\t" + BuildSignature(repcommand) + ";" + Environment.NewLine);
			}

			builder.Append("\t}" + Environment.NewLine);
			builder.Append("}" + Environment.NewLine);

			return builder.ToString();
		}

		/// <summary>
		/// GetAll and GetMany return a list of entities, GetOne one entity, and Add, Update and
		/// Remove an int. Add and Update take the entity; GetMany, GetOne and Remove take one
		/// argument per input mapping; GetAll takes none.
		/// </summary>
		public string BuildSignature(RepCommand command)
		{
			if (command is AddCommand || command is UpdateCommand)
				return "int " + command.MethodName + "(" + Entity.EntityName + " " + EntityString.FormatVariable(Entity.EntityName) + ")";

			string returnType = "int";
			if (command is GetAllCommand || command is GetManyCommand)
				returnType = "List<" + Entity.EntityName + ">";
			else if (command is GetOneCommand)
				returnType = Entity.EntityName;

			List<string> arguments = new List<string>();
			if (!(command is GetAllCommand))
				foreach (RepColumnMapping mapping in command.InputMappings)
					arguments.Add(mapping.PropertyType + " " + EntityString.FormatVariable(mapping.PropertyName));

			return returnType + " " + command.MethodName + "(" + string.Join(",", arguments.ToArray()) + ")";
		}

		#endregion
	}
}
