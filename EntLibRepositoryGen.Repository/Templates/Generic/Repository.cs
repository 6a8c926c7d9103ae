using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace EntLibRep.DataAccess.Generic
{
	/// <summary>
	/// Base of the generated repositories: runs the commands that the generated factories build
	/// against the Enterprise Library database of the given configuration name.
	/// </summary>
	public abstract class Repository<TDomainObject>
	{
		private Database db;

		protected Repository(string databaseName)
		{
			db = DatabaseFactory.CreateDatabase(databaseName);
		}

		protected List<TDomainObject> Find<TIdentity>(ISelectionFactory<TIdentity> selectionFactory, IDomainObjectFactory<TDomainObject> domainObjectFactory, TIdentity identity)
		{
			List<TDomainObject> results = new List<TDomainObject>();
			DbCommand command = selectionFactory.ConstructSelectCommand(db, identity);
			using (IDataReader reader = db.ExecuteReader(command))
			{
				while (reader.Read())
					results.Add(domainObjectFactory.Construct(reader));
			}
			return results;
		}

		/// <summary>
		/// Returns the first row's object, or the default value when no row is found.
		/// </summary>
		protected TDomainObject FindOne<TIdentity>(ISelectionFactory<TIdentity> selectionFactory, IDomainObjectFactory<TDomainObject> domainObjectFactory, TIdentity identity)
		{
			List<TDomainObject> results = Find(selectionFactory, domainObjectFactory, identity);
			return results.Count > 0 ? results[0] : default(TDomainObject);
		}

		protected int Add(IInsertFactory<TDomainObject> insertFactory, TDomainObject domainObj)
		{
			DbCommand command = insertFactory.ConstructInsertCommand(db, domainObj);
			int result = db.ExecuteNonQuery(command);
			insertFactory.SetNewID(db, command, domainObj);
			return result;
		}

		protected int Update(IUpdateFactory<TDomainObject> updateFactory, TDomainObject domainObj)
		{
			return db.ExecuteNonQuery(updateFactory.ConstructUpdateCommand(db, domainObj));
		}

		protected int Remove<TIdentity>(IDeleteFactory<TIdentity> deleteFactory, TIdentity identity)
		{
			return db.ExecuteNonQuery(deleteFactory.ConstructDeleteCommand(db, identity));
		}
	}
}
