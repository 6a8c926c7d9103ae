/*
 * Declares the factory contracts that Repository takes. The selection, insert, update and delete
 * factories each build a DbCommand for the given Database from an identity or a domain object, and
 * name the entity property behind a procedure parameter. IDomainObjectFactory turns one reader row
 * into an object.
 */
using System;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace EntLibRep.DataAccess.Generic
{
	/// <summary>
	/// Names the entity property behind a procedure parameter, for validation errors.
	/// </summary>
	public interface IDbToBusinessEntityNameMapper
	{
		string MapDbParameterToBusinessEntityProperty(string dbParameter);
	}

	public interface ISelectionFactory<TIdentity> : IDbToBusinessEntityNameMapper
	{
		DbCommand ConstructSelectCommand(Database db, TIdentity identity);
	}

	public interface IInsertFactory<TDomainObject> : IDbToBusinessEntityNameMapper
	{
		DbCommand ConstructInsertCommand(Database db, TDomainObject domainObj);

		/// <summary>
		/// Add calls this after ExecuteNonQuery on the same command, so values the executed command
		/// carries back can be copied into domainObj.
		/// </summary>
		void SetNewID(Database db, DbCommand command, TDomainObject domainObj);
	}

	public interface IUpdateFactory<TDomainObject> : IDbToBusinessEntityNameMapper
	{
		DbCommand ConstructUpdateCommand(Database db, TDomainObject domainObj);
	}

	public interface IDeleteFactory<TIdentity> : IDbToBusinessEntityNameMapper
	{
		DbCommand ConstructDeleteCommand(Database db, TIdentity identity);
	}

	public interface IDomainObjectFactory<TDomainObject>
	{
		/// <summary>
		/// Find calls this once per row, right after reader.Read() returns true; it must read only
		/// the current row and not advance the reader.
		/// </summary>
		TDomainObject Construct(IDataReader reader);
	}
}
