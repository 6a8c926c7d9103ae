/*
 * Writes C# source as one string through a StringBuilder: the using lines, then a static class in
 * Namespace with one factory method per entity, in the set's order. Namespace, Imports and
 * ConnectionStringNames are read when Build runs, so they must be set before calling it.
 */
using System;
using System.Text;
using System.Collections.Generic;

namespace EntLibRepositoryGen.Repository
{
	/// <summary>
	/// Generates the source text of the BusinessLogic project's Repositories class: one method per
	/// entity that returns a new [Entity]Repository, made with the first connection string name, as
	/// its I[Entity]Repository.
	/// </summary>
	public class BusinessLogicGenerator
	{
		#region Private Fields

		string _namespace;
		List<string> _imports;
		/// <summary>
		/// Starts empty, but Build reads the first name. When the set has any entity, at least one
		/// name must be added before Build, or the indexing throws ArgumentOutOfRangeException.
		/// </summary>
		List<string> _connectionStringNames;
		RepEntitySet _entitySet;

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

		public List<string> ConnectionStringNames
		{
			get { return _connectionStringNames; }
			set { _connectionStringNames = value; }
		}

		public RepEntitySet EntitySet
		{
			get { return _entitySet; }
			set { _entitySet = value; }
		}

		#endregion

		#region Constructors

		public BusinessLogicGenerator(string _namespace, RepEntitySet entitySet)
		{
			this.Namespace = _namespace;
			this.EntitySet = entitySet;
			Imports = new List<string>();
			ConnectionStringNames = new List<string>();
		}

		#endregion

		#region Public Methods

		public string Build()
		{
			StringBuilder builder = new StringBuilder();

			// System is always written first, so a "System" entry in Imports would write that
			// using line a second time.
			builder.Append("using System;" + Environment.NewLine);

			foreach (string import in Imports)
			{
				builder.Append("using " + import + ";" + Environment.NewLine);
			}
			builder.Append(Environment.NewLine);
			builder.Append("namespace " + Namespace + Environment.NewLine);
			builder.Append("{" + Environment.NewLine);
			builder.Append("\tpublic static class Repositories" + Environment.NewLine);
			builder.Append("\t{" + Environment.NewLine);

			foreach (RepEntity entity in EntitySet.Entities)
			{
				// For an entity named Customer and a first connection string name Main, this
				// writes GetCustomerRepository, which returns new CustomerRepository("Main") typed
				// as ICustomerRepository.
				builder.Append("\t\tpublic static I" + entity.EntityName + "Repository Get" + entity.EntityName + "Repository()" + Environment.NewLine);
				builder.Append("\t\t{" + Environment.NewLine);
				builder.Append("\t\t\treturn new " + entity.EntityName + "Repository(\"" + ConnectionStringNames[0] + "\");" + Environment.NewLine);
				builder.Append("\t\t}" + Environment.NewLine);
			}

			builder.Append("\t}" + Environment.NewLine);
			builder.Append("}" + Environment.NewLine);

			return builder.ToString();
		}

		#endregion
	}
}
