/*
 * Builds C# source files, as strings, for Enterprise Library data-access command factories. There
 * is one Build method per repository operation: get-all, get-many, get-one, add, update and
 * delete. Each method writes a fixed block of imports and a namespace taken from the caller. It
 * then writes one internal class that implements a selection, insert, update or delete factory,
 * with a method that builds a stored-procedure DbCommand and a method that maps parameter names to
 * property names. The data comes from a RepEntity and a command object that carries the factory
 * name, the query and a list of column mappings. Simple variants pass each mapped value as its own
 * argument, and complex variants pass one identity object whose properties hold the values.
 */
using System;
using System.Text;
using System.Data;

namespace EntLibRepositoryGen.Repository
{
    public class EntityCommandFactory
    {
        /// <summary>
        /// The constructor sets no state. The class has no fields, and every Build method works
        /// only from its arguments and its own StringBuilder.
        /// </summary>
        public EntityCommandFactory()
        {
        }
        /// <summary>
        /// Produces a selection factory for a query that takes no inputs. The generic argument and
        /// the method parameter use the fixed type NullableIdentity, and no parameters are added to
        /// the command. No mapping is read, so the generated switch holds only its default branch.
        /// The generated MapDbParameterToBusinessEntityProperty therefore throws ArgumentException
        /// for every name it receives.
        /// </summary>
        public string BuildGetAllCommandRepository(RepEntity entity, GetAllCommand command, string Namespace)
        {
            // Every line is ended with Environment.NewLine, so the line endings of the output
            // follow the machine that runs the generator, whatever the target project uses.
            StringBuilder sb = new StringBuilder();

            // The seven fixed imports are identical in every Build method. In the generated code,
            // System.Data.Common supplies DbCommand, System.Globalization supplies CultureInfo,
            // and the Enterprise Library data namespace supplies Database.
            sb.Append("using System;" + System.Environment.NewLine);
            sb.Append("using System.Text;" + System.Environment.NewLine);
            sb.Append("using System.Collections.Generic;" + System.Environment.NewLine);
            sb.Append("using System.Data;" + System.Environment.NewLine);
            sb.Append("using System.Data.Common;" + System.Environment.NewLine);
            sb.Append("using System.Globalization;" + System.Environment.NewLine);
            sb.Append("using Microsoft.Practices.EnterpriseLibrary.Data;" + System.Environment.NewLine);
            // The root namespace is everything before the first ".DataAccess" in Namespace. So
            // "MyApp.Sales.DataAccess.Repository" gives "MyApp.Sales.BusinessEntities" here. The
            // Generic templates are rewritten into Namespace itself. Namespace must contain
            // ".DataAccess". Otherwise IndexOf returns -1 and Substring throws
            // ArgumentOutOfRangeException before any text is returned. Every Build method repeats
            // this step under the same rule.
            sb.Append("using " + Namespace.Substring(0, Namespace.IndexOf(".DataAccess")) + ".BusinessEntities;" + System.Environment.NewLine);
            sb.Append(System.Environment.NewLine);
            sb.Append("namespace " + Namespace + System.Environment.NewLine);
            sb.Append("{" + System.Environment.NewLine);
            // CommandFactoryName is written as given, with no formatting call, so it must already
            // be a valid C# class name. The interface text follows it directly after a colon.
            sb.Append("\tinternal class " + command.CommandFactoryName
                + ": ISelectionFactory<" + "NullableIdentity"
                + ">" + System.Environment.NewLine);
            sb.Append("\t{" + System.Environment.NewLine);
            // The generated method never reads its nullableIdentity argument. No parameter is
            // added, so the stored procedure is called with none.
            sb.Append("\t\tpublic DbCommand ConstructSelectCommand(Database db, NullableIdentity nullableIdentity)" + System.Environment.NewLine);
            sb.Append("\t\t{" + System.Environment.NewLine);
            //SPROC
            if (command.Query is StoredProcedureQuery)
            {
                // Only a StoredProcedureQuery writes the line that declares command inside the
                // generated method. For any other Query type this step writes nothing.
                StoredProcedureQuery query = command.Query as StoredProcedureQuery;
                // Schema and CommandText are joined with a dot inside a string literal and are not
                // escaped. For example, Schema "dbo" and CommandText "GetOrders" give
                // db.GetStoredProcCommand("dbo.GetOrders"). Neither value may contain a double
                // quote or a backslash, or the generated literal breaks.
                sb.Append("\t\t\tDbCommand command = db.GetStoredProcCommand(\"" + query.Schema + "." + query.CommandText + "\");" + System.Environment.NewLine);
            }
            sb.Append("\t\t\treturn command;" + System.Environment.NewLine);
            sb.Append("\t\t}" + System.Environment.NewLine);
            sb.Append("\t\tpublic string MapDbParameterToBusinessEntityProperty(string dbParameter)" + System.Environment.NewLine);
            sb.Append("\t\t{" + System.Environment.NewLine);
            sb.Append("\t\t\tswitch (dbParameter)" + System.Environment.NewLine);
            sb.Append("\t\t\t{" + System.Environment.NewLine);
            sb.Append("\t\t\t\tdefault:" + System.Environment.NewLine);
            // GenericResources and its InvalidParameterName entry are only text here. They must
            // resolve in the project that compiles the generated file, not in this generator.
            sb.Append("\t\t\t\t\tthrow new ArgumentException(string.Format(CultureInfo.CurrentCulture, GenericResources.InvalidParameterName), dbParameter);" + System.Environment.NewLine);
            sb.Append("\t\t\t}" + System.Environment.NewLine);
            sb.Append("\t\t}" + System.Environment.NewLine);
            sb.Append("\t}" + System.Environment.NewLine);
            sb.Append("}" + System.Environment.NewLine);


            return sb.ToString();
        }
        /// <summary>
        /// Simple get-many form. Every input mapping becomes its own argument of
        /// ConstructSelectCommand. Each Input mapping then passes that argument straight to
        /// AddInParameter, with no object in between.
        /// </summary>
        public string BuildGetManyCommandSimpleRepository(RepEntity entity, GetManyCommand command, string Namespace)
        {
            StringBuilder sb = new StringBuilder();
            // j records whether a parameter has been written yet. Commas then go between
            // parameters but never before the first one.
            int j = 0;


            sb.Append("using System;" + System.Environment.NewLine);
            sb.Append("using System.Text;" + System.Environment.NewLine);
            sb.Append("using System.Collections.Generic;" + System.Environment.NewLine);
            sb.Append("using System.Data;" + System.Environment.NewLine);
            sb.Append("using System.Data.Common;" + System.Environment.NewLine);
            sb.Append("using System.Globalization;" + System.Environment.NewLine);
            sb.Append("using Microsoft.Practices.EnterpriseLibrary.Data;" + System.Environment.NewLine);
            sb.Append("using " + Namespace.Substring(0, Namespace.IndexOf(".DataAccess")) + ".BusinessEntities;" + System.Environment.NewLine);
            sb.Append(System.Environment.NewLine);
            sb.Append("namespace " + Namespace + System.Environment.NewLine);
            sb.Append("{" + System.Environment.NewLine);
            // InputMappings must hold at least one mapping, because its first element is read here
            // before any loop runs. Only that first mapping's PropertyType becomes the generic
            // argument, while the method below takes one argument per mapping.
            sb.Append("\tinternal class " + command.CommandFactoryName 
                + ": ISelectionFactory<" + command.InputMappings[0].PropertyType
                + ">" + System.Environment.NewLine);
            sb.Append("\t{" + System.Environment.NewLine);
            // This header line gets no newline yet. The parameter loop continues it, and the
            // closing parenthesis written after the loop ends it.
            sb.Append("\t\tpublic DbCommand ConstructSelectCommand(Database db,");
            foreach (RepColumnMapping mapping in command.InputMappings)
            {
                // Example with two mappings typed int and string: the first pass only sets j to 1,
                // and the second pass writes a comma before its parameter. The header then reads
                // db,int X,string Y, where X and Y are what EntityString.FormatVariable returns
                // for the two property names. Note that no space follows "db,".
                if (j == 0)
                    ++j;
                else
                    sb.Append(",");
                sb.Append(mapping.PropertyType + " " + EntityString.FormatVariable(mapping.PropertyName));
            }
            // With a single mapping the loop writes no comma at all, and this parenthesis follows
            // that mapping's parameter directly.
            sb.Append(")" + System.Environment.NewLine);
            sb.Append("\t\t{" + System.Environment.NewLine);

            //SPROC
            if (command.Query is StoredProcedureQuery)
            {
                StoredProcedureQuery query = command.Query as StoredProcedureQuery;
                sb.Append("\t\t\tDbCommand command = db.GetStoredProcCommand(\"" + query.Schema + "." + query.CommandText + "\");" + System.Environment.NewLine);
            }

            //Input parameter block
            foreach (RepColumnMapping mapping in command.InputMappings)
            {
                // Only two cases write code. An Input mapping adds an in parameter fed from the
                // method argument. An InputOutput mapping with IsId set adds an out parameter.
                // Output and ReturnValue mappings, and InputOutput mappings without IsId, add
                // nothing to the command.
                if (mapping.ParameterDirection == ParameterDirection.Input)
                {
                    // The argument name is rebuilt with the same EntityString.FormatVariable call
                    // used in the signature loop, not stored from it. Both calls must keep the
                    // same input, or the generated line names a variable the signature never
                    // declared.
                    sb.Append("\t\t\tdb.AddInParameter(command, \"" + mapping.ParameterName + "\"," +
                        RepHelper.DefineParameterDataType(mapping.PropertyType) +
                        "," + EntityString.FormatVariable(mapping.PropertyName) + ");" + System.Environment.NewLine);
                }
                else if (mapping.ParameterDirection == ParameterDirection.InputOutput && mapping.IsId == true)
                {
                    // The InputOutput key is added with AddOutParameter, so no method argument is
                    // bound to it. ParameterSize is written as its text form, giving a call ending
                    // in, for example, ",50);".
                    sb.Append("\t\t\tdb.AddOutParameter(command, \"" + mapping.ParameterName + "\"," +
                        RepHelper.DefineParameterDataType(mapping.PropertyType) +
                        "," + mapping.ParameterSize + ");" + System.Environment.NewLine);
                }
            }

            sb.Append("\t\t\treturn command;" + System.Environment.NewLine);
            sb.Append("\t\t}" + System.Environment.NewLine);

            sb.Append("\t\tpublic string MapDbParameterToBusinessEntityProperty(string dbParameter)" + System.Environment.NewLine);
            sb.Append("\t\t{" + System.Environment.NewLine);
            sb.Append("\t\t\tswitch (dbParameter)" + System.Environment.NewLine);
            sb.Append("\t\t\t{" + System.Environment.NewLine);
            // Every mapping gets a case, whatever its direction. The case label and the returned
            // value are both PropertyName, so lookups go by property name, not by the
            // ParameterName used on the command. PropertyName values must be distinct, because
            // duplicate case labels do not compile.
            foreach (RepColumnMapping mapping in command.InputMappings)
            {
                sb.Append("\t\t\t\tcase \"" + mapping.PropertyName + "\":" + System.Environment.NewLine);
                sb.Append("\t\t\t\t\treturn \"" + mapping.PropertyName + "\";" + System.Environment.NewLine); ;
            }
            // A name that matches no case falls to this default. The ArgumentException is raised
            // with the unmatched dbParameter as its parameter-name argument.
            sb.Append("\t\t\t\tdefault:" + System.Environment.NewLine);
            sb.Append("\t\t\t\t\tthrow new ArgumentException(string.Format(CultureInfo.CurrentCulture, GenericResources.InvalidParameterName), dbParameter);" + System.Environment.NewLine);
            sb.Append("\t\t\t}" + System.Environment.NewLine);
            sb.Append("\t\t}" + System.Environment.NewLine);
            sb.Append("\t}" + System.Environment.NewLine);
            sb.Append("}" + System.Environment.NewLine);

            return sb.ToString();
        }
        /// <summary>
        /// Complex get-many form. The method takes one object whose type is MethodName plus
        /// "Identity" passed through EntityString.FormatEntity, and each in parameter reads its
        /// value from a property of that object. For MethodName "ByCustomer", the type comes from
        /// FormatEntity("ByCustomerIdentity") and the argument name from FormatVariable of the same
        /// string.
        /// </summary>
        public string BuildGetManyCommandComplexRepository(RepEntity entity, GetManyCommand command, string Namespace)
        {
            StringBuilder sb = new StringBuilder();


            sb.Append("using System;" + System.Environment.NewLine);
            sb.Append("using System.Text;" + System.Environment.NewLine);
            sb.Append("using System.Collections.Generic;" + System.Environment.NewLine);
            sb.Append("using System.Data;" + System.Environment.NewLine);
            sb.Append("using System.Data.Common;" + System.Environment.NewLine);
            sb.Append("using System.Globalization;" + System.Environment.NewLine);
            sb.Append("using Microsoft.Practices.EnterpriseLibrary.Data;" + System.Environment.NewLine);
            sb.Append("using " + Namespace.Substring(0, Namespace.IndexOf(".DataAccess")) + ".BusinessEntities;" + System.Environment.NewLine);
            sb.Append(System.Environment.NewLine);
            sb.Append("namespace " + Namespace + System.Environment.NewLine);
            sb.Append("{" + System.Environment.NewLine);
            // The generic argument here and the parameter type written next come from the same
            // FormatEntity call on the same string, so the two always match.
            sb.Append("\tinternal class " + command.CommandFactoryName
                + ": ISelectionFactory<" + EntityString.FormatEntity(command.MethodName + "Identity")
                + ">" + System.Environment.NewLine);
            sb.Append("\t{" + System.Environment.NewLine);
            // The argument name comes from FormatVariable(MethodName + "Identity"). Each
            // in-parameter line below rebuilds that name instead of storing it, so the calls must
            // keep the same input.
            sb.Append("\t\tpublic DbCommand ConstructSelectCommand(Database db,"
                + EntityString.FormatEntity(command.MethodName + "Identity") + " "
                + EntityString.FormatVariable(command.MethodName + "Identity") + ")"
            + System.Environment.NewLine);
            sb.Append("\t\t{" + System.Environment.NewLine);

            //SPROC
            if (command.Query is StoredProcedureQuery)
            {
                StoredProcedureQuery query = command.Query as StoredProcedureQuery;
                sb.Append("\t\t\tDbCommand command = db.GetStoredProcCommand(\"" + query.Schema + "." + query.CommandText + "\");" + System.Environment.NewLine);
            }

            //Input parameter block
            foreach (RepColumnMapping mapping in command.InputMappings)
            {
                if (mapping.ParameterDirection == ParameterDirection.Input)
                {
                    // The value expression is the identity variable, a dot, and FormatProperty of
                    // the mapping's PropertyName. Unlike the simple forms, no element of
                    // InputMappings is indexed directly here, so an empty list produces a method
                    // that adds no parameters instead of failing.
                    sb.Append("\t\t\tdb.AddInParameter(command, \"" + mapping.ParameterName + "\"," +
                        RepHelper.DefineParameterDataType(mapping.PropertyType) +
                        "," + EntityString.FormatVariable(command.MethodName + "Identity") +"."
                        + EntityString.FormatProperty(mapping.PropertyName) + ");" +
                        System.Environment.NewLine);
                }
                else if (mapping.ParameterDirection == ParameterDirection.InputOutput && mapping.IsId == true)
                {
                    // An out parameter needs no value from the identity object, so this branch
                    // uses only ParameterName, the data type and ParameterSize.
                    sb.Append("\t\t\tdb.AddOutParameter(command, \"" + mapping.ParameterName + "\"," +
                        RepHelper.DefineParameterDataType(mapping.PropertyType) +
                        "," + mapping.ParameterSize + ");" + System.Environment.NewLine);
                }
            }
            sb.Append("\t\t\treturn command;" + System.Environment.NewLine);
            sb.Append("\t\t}" + System.Environment.NewLine);

            sb.Append("\t\tpublic string MapDbParameterToBusinessEntityProperty(string dbParameter)" + System.Environment.NewLine);
            sb.Append("\t\t{" + System.Environment.NewLine);
            sb.Append("\t\t\tswitch (dbParameter)" + System.Environment.NewLine);
            sb.Append("\t\t\t{" + System.Environment.NewLine);
            // The case keys are the raw PropertyName values, not the FormatProperty form used to
            // read the identity object above.
            foreach (RepColumnMapping mapping in command.InputMappings)
            {
                sb.Append("\t\t\t\tcase \"" + mapping.PropertyName + "\":" + System.Environment.NewLine);
                sb.Append("\t\t\t\t\treturn \"" + mapping.PropertyName + "\";" + System.Environment.NewLine); ;
            }
            sb.Append("\t\t\t\tdefault:" + System.Environment.NewLine);
            sb.Append("\t\t\t\t\tthrow new ArgumentException(string.Format(CultureInfo.CurrentCulture, GenericResources.InvalidParameterName), dbParameter);" + System.Environment.NewLine);
            sb.Append("\t\t\t}" + System.Environment.NewLine);
            sb.Append("\t\t}" + System.Environment.NewLine);
            sb.Append("\t}" + System.Environment.NewLine);
            sb.Append("}" + System.Environment.NewLine);

            return sb.ToString();

        }
        /// <summary>
        /// Given the same CommandFactoryName, Query and InputMappings, this writes exactly the text
        /// of BuildGetManyCommandSimpleRepository. Only the C# type of the command argument
        /// differs, so it carries the same rule that InputMappings must not be empty.
        /// </summary>
        public string BuildGetOneCommandSimpleRepository(RepEntity entity, GetOneCommand command, string Namespace)
        {
            StringBuilder sb = new StringBuilder();
            int j = 0;


            sb.Append("using System;" + System.Environment.NewLine);
            sb.Append("using System.Text;" + System.Environment.NewLine);
            sb.Append("using System.Collections.Generic;" + System.Environment.NewLine);
            sb.Append("using System.Data;" + System.Environment.NewLine);
            sb.Append("using System.Data.Common;" + System.Environment.NewLine);
            sb.Append("using System.Globalization;" + System.Environment.NewLine);
            sb.Append("using Microsoft.Practices.EnterpriseLibrary.Data;" + System.Environment.NewLine);
            sb.Append("using " + Namespace.Substring(0, Namespace.IndexOf(".DataAccess")) + ".BusinessEntities;" + System.Environment.NewLine);
            sb.Append(System.Environment.NewLine);
            sb.Append("namespace " + Namespace + System.Environment.NewLine);
            sb.Append("{" + System.Environment.NewLine);
            sb.Append("\tinternal class " + command.CommandFactoryName
                + ": ISelectionFactory<" + command.InputMappings[0].PropertyType
                + ">" + System.Environment.NewLine);
            sb.Append("\t{" + System.Environment.NewLine);
            sb.Append("\t\tpublic DbCommand ConstructSelectCommand(Database db,");
            foreach (RepColumnMapping mapping in command.InputMappings)
            {
                if (j == 0)
                    ++j;
                else
                    sb.Append(",");
                sb.Append(mapping.PropertyType + " " + EntityString.FormatVariable(mapping.PropertyName));
            }
            sb.Append(")" + System.Environment.NewLine);
            sb.Append("\t\t{" + System.Environment.NewLine);

            //SPROC
            if (command.Query is StoredProcedureQuery)
            {
                StoredProcedureQuery query = command.Query as StoredProcedureQuery;
                sb.Append("\t\t\tDbCommand command = db.GetStoredProcCommand(\"" + query.Schema + "." + query.CommandText + "\");" + System.Environment.NewLine);
            }

            //Input parameter block
            foreach (RepColumnMapping mapping in command.InputMappings)
            {
                if (mapping.ParameterDirection == ParameterDirection.Input)
                {
                    sb.Append("\t\t\tdb.AddInParameter(command, \"" + mapping.ParameterName + "\"," +
                        RepHelper.DefineParameterDataType(mapping.PropertyType) +
                        "," + EntityString.FormatVariable(mapping.PropertyName) + ");" + System.Environment.NewLine);
                }
                else if (mapping.ParameterDirection == ParameterDirection.InputOutput && mapping.IsId == true)
                {
                    sb.Append("\t\t\tdb.AddOutParameter(command, \"" + mapping.ParameterName + "\"," +
                        RepHelper.DefineParameterDataType(mapping.PropertyType) +
                        "," + mapping.ParameterSize + ");" + System.Environment.NewLine);
                }
            }
            sb.Append("\t\t\treturn command;" + System.Environment.NewLine);
            sb.Append("\t\t}" + System.Environment.NewLine);

            sb.Append("\t\tpublic string MapDbParameterToBusinessEntityProperty(string dbParameter)" + System.Environment.NewLine);
            sb.Append("\t\t{" + System.Environment.NewLine);
            sb.Append("\t\t\tswitch (dbParameter)" + System.Environment.NewLine);
            sb.Append("\t\t\t{" + System.Environment.NewLine);
            foreach (RepColumnMapping mapping in command.InputMappings)
            {
                sb.Append("\t\t\t\tcase \"" + mapping.PropertyName + "\":" + System.Environment.NewLine);
                sb.Append("\t\t\t\t\treturn \"" + mapping.PropertyName + "\";" + System.Environment.NewLine); ;
            }
            sb.Append("\t\t\t\tdefault:" + System.Environment.NewLine);
            sb.Append("\t\t\t\t\tthrow new ArgumentException(string.Format(CultureInfo.CurrentCulture, GenericResources.InvalidParameterName), dbParameter);" + System.Environment.NewLine);
            sb.Append("\t\t\t}" + System.Environment.NewLine);
            sb.Append("\t\t}" + System.Environment.NewLine);
            sb.Append("\t}" + System.Environment.NewLine);
            sb.Append("}" + System.Environment.NewLine);

            return sb.ToString();
        }
        /// <summary>
        /// Given equal inputs, this writes exactly the text of
        /// BuildGetManyCommandComplexRepository, including the identity type built from MethodName,
        /// so both depend on MethodName in the same way.
        /// </summary>
        public string BuildGetOneCommandComplexRepository(RepEntity entity, GetOneCommand command, string Namespace)
        {
            StringBuilder sb = new StringBuilder();


            sb.Append("using System;" + System.Environment.NewLine);
            sb.Append("using System.Text;" + System.Environment.NewLine);
            sb.Append("using System.Collections.Generic;" + System.Environment.NewLine);
            sb.Append("using System.Data;" + System.Environment.NewLine);
            sb.Append("using System.Data.Common;" + System.Environment.NewLine);
            sb.Append("using System.Globalization;" + System.Environment.NewLine);
            sb.Append("using Microsoft.Practices.EnterpriseLibrary.Data;" + System.Environment.NewLine);
            sb.Append("using " + Namespace.Substring(0, Namespace.IndexOf(".DataAccess")) + ".BusinessEntities;" + System.Environment.NewLine);
            sb.Append(System.Environment.NewLine);
            sb.Append("namespace " + Namespace + System.Environment.NewLine);
            sb.Append("{" + System.Environment.NewLine);
            sb.Append("\tinternal class " + command.CommandFactoryName
                + ": ISelectionFactory<" + EntityString.FormatEntity(command.MethodName + "Identity")
                + ">" + System.Environment.NewLine);
            sb.Append("\t{" + System.Environment.NewLine);
            sb.Append("\t\tpublic DbCommand ConstructSelectCommand(Database db,"
                + EntityString.FormatEntity(command.MethodName + "Identity") + " "
                + EntityString.FormatVariable(command.MethodName + "Identity") + ")"
            + System.Environment.NewLine);
            sb.Append("\t\t{" + System.Environment.NewLine);

            //SPROC
            if (command.Query is StoredProcedureQuery)
            {
                StoredProcedureQuery query = command.Query as StoredProcedureQuery;
                sb.Append("\t\t\tDbCommand command = db.GetStoredProcCommand(\"" + query.Schema + "." + query.CommandText + "\");" + System.Environment.NewLine);
            }

            //Input parameter block
            foreach (RepColumnMapping mapping in command.InputMappings)
            {
                if (mapping.ParameterDirection == ParameterDirection.Input)
                {
                    sb.Append("\t\t\tdb.AddInParameter(command, \"" + mapping.ParameterName + "\"," +
                        RepHelper.DefineParameterDataType(mapping.PropertyType) +
                        "," + EntityString.FormatVariable(command.MethodName + "Identity") + "."
                        + EntityString.FormatProperty(mapping.PropertyName) + ");" +
                        System.Environment.NewLine);
                }
                else if (mapping.ParameterDirection == ParameterDirection.InputOutput && mapping.IsId == true)
                {
                    sb.Append("\t\t\tdb.AddOutParameter(command, \"" + mapping.ParameterName + "\"," +
                        RepHelper.DefineParameterDataType(mapping.PropertyType) +
                        "," + mapping.ParameterSize + ");" + System.Environment.NewLine);
                }
            }
            sb.Append("\t\t\treturn command;" + System.Environment.NewLine);
            sb.Append("\t\t}" + System.Environment.NewLine);

            sb.Append("\t\tpublic string MapDbParameterToBusinessEntityProperty(string dbParameter)" + System.Environment.NewLine);
            sb.Append("\t\t{" + System.Environment.NewLine);
            sb.Append("\t\t\tswitch (dbParameter)" + System.Environment.NewLine);
            sb.Append("\t\t\t{" + System.Environment.NewLine);
            foreach (RepColumnMapping mapping in command.InputMappings)
            {
                sb.Append("\t\t\t\tcase \"" + mapping.PropertyName + "\":" + System.Environment.NewLine);
                sb.Append("\t\t\t\t\treturn \"" + mapping.PropertyName + "\";" + System.Environment.NewLine); ;
            }
            sb.Append("\t\t\t\tdefault:" + System.Environment.NewLine);
            sb.Append("\t\t\t\t\tthrow new ArgumentException(string.Format(CultureInfo.CurrentCulture, GenericResources.InvalidParameterName), dbParameter);" + System.Environment.NewLine);
            sb.Append("\t\t\t}" + System.Environment.NewLine);
            sb.Append("\t\t}" + System.Environment.NewLine);
            sb.Append("\t}" + System.Environment.NewLine);
            sb.Append("}" + System.Environment.NewLine);

            return sb.ToString();
        }
        /// <summary>
        /// Produces an insert factory whose method takes the whole entity and reads each in
        /// parameter from one of its properties. It also adds a SetNewID method that copies key
        /// values from the command's out parameters into the entity.
        /// </summary>
        public string BuildAddCommandRepository(RepEntity entity, AddCommand command, string Namespace)
        {
            StringBuilder sb = new StringBuilder();

            sb.Append("using System;" + System.Environment.NewLine);
            sb.Append("using System.Text;" + System.Environment.NewLine);
            sb.Append("using System.Collections.Generic;" + System.Environment.NewLine);
            sb.Append("using System.Data;" + System.Environment.NewLine);
            sb.Append("using System.Data.Common;" + System.Environment.NewLine);
            sb.Append("using System.Globalization;" + System.Environment.NewLine);
            sb.Append("using Microsoft.Practices.EnterpriseLibrary.Data;" + System.Environment.NewLine);
            sb.Append("using " + Namespace.Substring(0, Namespace.IndexOf(".DataAccess")) + ".BusinessEntities;" + System.Environment.NewLine);
            sb.Append(System.Environment.NewLine);
            sb.Append("namespace " + Namespace + System.Environment.NewLine);
            sb.Append("{" + System.Environment.NewLine);
            // The generic argument and the method parameter below both use EntityName unchanged,
            // as the repository's IInsertFactory does.
            sb.Append("\tinternal class " + command.CommandFactoryName 
                + ": IInsertFactory<" + entity.EntityName + ">" + System.Environment.NewLine);
            sb.Append("\t{" + System.Environment.NewLine);
            // FormatVariable(EntityName) names both this parameter and the object that each in
            // parameter reads from below. Both calls take the same input, so they agree.
            sb.Append("\t\tpublic DbCommand ConstructInsertCommand(Database db,"
                + entity.EntityName + " "
                + EntityString.FormatVariable(entity.EntityName) + ")" 
                + System.Environment.NewLine);
            sb.Append("\t\t{" + System.Environment.NewLine);

            //SPROC
            if (command.Query is StoredProcedureQuery)
            {
                StoredProcedureQuery query = command.Query as StoredProcedureQuery;
                sb.Append("\t\t\tDbCommand command = db.GetStoredProcCommand(\"" + query.Schema + "." + query.CommandText + "\");" + System.Environment.NewLine);
            }

            //Input parameter block
            foreach (RepColumnMapping mapping in command.InputMappings)
            {
                if (mapping.ParameterDirection == ParameterDirection.Input)
                {
                    // PropertyName is appended as written, without the FormatProperty call the
                    // complex forms use. It must therefore match the entity's property name
                    // exactly, including case.
                    sb.Append("\t\t\tdb.AddInParameter(command, \"" + mapping.ParameterName + "\"," +
                        RepHelper.DefineParameterDataType(mapping.PropertyType) +
                        "," + EntityString.FormatVariable(entity.EntityName) + "."
                        + mapping.PropertyName + ");" +
                        System.Environment.NewLine);
                }
                else if (mapping.ParameterDirection == ParameterDirection.InputOutput && mapping.IsId == true)
                {
                    // An InputOutput key becomes an out parameter of ParameterSize. SetNewID below
                    // reads it back only when IsIdentity is also set.
                    sb.Append("\t\t\tdb.AddOutParameter(command, \"" + mapping.ParameterName + "\"," +
                        RepHelper.DefineParameterDataType(mapping.PropertyType) +
                        "," + mapping.ParameterSize + ");" + System.Environment.NewLine);
                }
            }

            sb.Append("\t\t\treturn command;" + System.Environment.NewLine);
            sb.Append("\t\t}" + System.Environment.NewLine);

            // SetNewID's entity parameter is always named domainObj, whatever name FormatVariable
            // gave the insert method's parameter.
            sb.Append("\t\tpublic void SetNewID(Database db, DbCommand command, " + entity.EntityName + " domainObj)" + System.Environment.NewLine);
            sb.Append("\t\t{" + System.Environment.NewLine);
            foreach (RepColumnMapping mapping in command.InputMappings)
            {
                // All three conditions must hold for an assignment to be written. An InputOutput
                // IsId mapping without IsIdentity still gets an out parameter above but is never
                // read back. If no mapping qualifies, the generated SetNewID has an empty body.
                if (mapping.ParameterDirection == ParameterDirection.InputOutput && mapping.IsId == true && mapping.IsIdentity == true)
                {
                    // Example: for PropertyName Id, PropertyType int and ParameterName @Id, this
                    // writes domainObj.Id = (int)db.GetParameterValue(command, "@Id");.
                    // GetParameterValue returns object, so the cast unboxes it, and the value's
                    // runtime type must match PropertyType exactly.
                    sb.Append("\t\t\tdomainObj." + mapping.PropertyName + " = " +
                        "(" + mapping.PropertyType + ")"
                        + "db.GetParameterValue(command, \"" + mapping.ParameterName +
                        "\");" + System.Environment.NewLine) ;
                }
            }
            sb.Append("\t\t}" + System.Environment.NewLine);

            sb.Append("\t\tpublic string MapDbParameterToBusinessEntityProperty(string dbParameter)" + System.Environment.NewLine);
            sb.Append("\t\t{" + System.Environment.NewLine);
            sb.Append("\t\t\tswitch (dbParameter)" + System.Environment.NewLine);
            sb.Append("\t\t\t{" + System.Environment.NewLine);
            foreach (RepColumnMapping mapping in command.InputMappings)
            {
                sb.Append("\t\t\t\tcase \"" + mapping.PropertyName + "\":" + System.Environment.NewLine);
                sb.Append("\t\t\t\t\treturn \"" + mapping.PropertyName + "\";" + System.Environment.NewLine); ;
            }
            sb.Append("\t\t\t\tdefault:" + System.Environment.NewLine);
            sb.Append("\t\t\t\t\tthrow new ArgumentException(string.Format(CultureInfo.CurrentCulture, GenericResources.InvalidParameterName), dbParameter);" + System.Environment.NewLine);
            sb.Append("\t\t\t}" + System.Environment.NewLine);
            sb.Append("\t\t}" + System.Environment.NewLine);
            sb.Append("\t}" + System.Environment.NewLine);
            sb.Append("}" + System.Environment.NewLine);


            return sb.ToString();
        }
        /// <summary>
        /// Writes an update factory laid out like the insert factory but without SetNewID. An
        /// InputOutput IsId mapping still adds an out parameter, and nothing in the generated class
        /// reads its value back.
        /// </summary>
        public string BuildUpdateCommandRepository(RepEntity entity, UpdateCommand command, string Namespace)
        {
            StringBuilder sb = new StringBuilder();


            sb.Append("using System;" + System.Environment.NewLine);
            sb.Append("using System.Text;" + System.Environment.NewLine);
            sb.Append("using System.Collections.Generic;" + System.Environment.NewLine);
            sb.Append("using System.Data;" + System.Environment.NewLine);
            sb.Append("using System.Data.Common;" + System.Environment.NewLine);
            sb.Append("using System.Globalization;" + System.Environment.NewLine);
            sb.Append("using Microsoft.Practices.EnterpriseLibrary.Data;" + System.Environment.NewLine);
            sb.Append("using " + Namespace.Substring(0, Namespace.IndexOf(".DataAccess")) + ".BusinessEntities;" + System.Environment.NewLine);
            sb.Append(System.Environment.NewLine);
            sb.Append("namespace " + Namespace + System.Environment.NewLine);
            sb.Append("{" + System.Environment.NewLine);
            // The generic argument and the parameter type both use EntityName unchanged, as in
            // the insert factory.
            sb.Append("\tinternal class " + command.CommandFactoryName + ": IUpdateFactory<" + entity.EntityName + ">" + System.Environment.NewLine);
            sb.Append("\t{" + System.Environment.NewLine);
            sb.Append("\t\tpublic DbCommand ConstructUpdateCommand(Database db,"
                + entity.EntityName + " "
                + EntityString.FormatVariable(entity.EntityName) + ")"
                + System.Environment.NewLine);
            sb.Append("\t\t{" + System.Environment.NewLine);

            //SPROC
            if (command.Query is StoredProcedureQuery)
            {
                StoredProcedureQuery query = command.Query as StoredProcedureQuery;
                sb.Append("\t\t\tDbCommand command = db.GetStoredProcCommand(\"" + query.Schema + "." + query.CommandText + "\");" + System.Environment.NewLine);
            }

            //Input parameter block
            foreach (RepColumnMapping mapping in command.InputMappings)
            {
                if (mapping.ParameterDirection == ParameterDirection.Input)
                {
                    sb.Append("\t\t\tdb.AddInParameter(command, \"" + mapping.ParameterName + "\"," +
                        RepHelper.DefineParameterDataType(mapping.PropertyType) +
                        "," + EntityString.FormatVariable(entity.EntityName) + "."
                        + mapping.PropertyName + ");" +
                        System.Environment.NewLine);
                }
                else if (mapping.ParameterDirection == ParameterDirection.InputOutput && mapping.IsId == true)
                {
                    sb.Append("\t\t\tdb.AddOutParameter(command, \"" + mapping.ParameterName + "\"," +
                        RepHelper.DefineParameterDataType(mapping.PropertyType) +
                        "," + mapping.ParameterSize + ");" + 
                        System.Environment.NewLine);
                }
            }

            sb.Append("\t\t\treturn command;" + System.Environment.NewLine);
            sb.Append("\t\t}" + System.Environment.NewLine);


            sb.Append("\t\tpublic string MapDbParameterToBusinessEntityProperty(string dbParameter)" + System.Environment.NewLine);
            sb.Append("\t\t{" + System.Environment.NewLine);
            sb.Append("\t\t\tswitch (dbParameter)" + System.Environment.NewLine);
            sb.Append("\t\t\t{" + System.Environment.NewLine);
            foreach (RepColumnMapping mapping in command.InputMappings)
            {
                sb.Append("\t\t\t\tcase \"" + mapping.PropertyName + "\":" + System.Environment.NewLine);
                sb.Append("\t\t\t\t\treturn \"" + mapping.PropertyName + "\";" + System.Environment.NewLine); ;
            }
            sb.Append("\t\t\t\tdefault:" + System.Environment.NewLine);
            sb.Append("\t\t\t\t\tthrow new ArgumentException(string.Format(CultureInfo.CurrentCulture, GenericResources.InvalidParameterName), dbParameter);" + System.Environment.NewLine);
            sb.Append("\t\t\t}" + System.Environment.NewLine);
            sb.Append("\t\t}" + System.Environment.NewLine);
            sb.Append("\t}" + System.Environment.NewLine);
            sb.Append("}" + System.Environment.NewLine);

            return sb.ToString();
        }
        /// <summary>
        /// Delete counterpart of the simple selection forms. It follows the same first-mapping and
        /// argument-list rules, with IDeleteFactory and ConstructDeleteCommand in place of the
        /// selection names.
        /// </summary>
        public string BuildDeleteCommandSimpleRepository(RepEntity entity, RemoveCommand command, string Namespace)
        {
            StringBuilder sb = new StringBuilder();
            int j = 0;


            sb.Append("using System;" + System.Environment.NewLine);
            sb.Append("using System.Text;" + System.Environment.NewLine);
            sb.Append("using System.Collections.Generic;" + System.Environment.NewLine);
            sb.Append("using System.Data;" + System.Environment.NewLine);
            sb.Append("using System.Data.Common;" + System.Environment.NewLine);
            sb.Append("using System.Globalization;" + System.Environment.NewLine);
            sb.Append("using Microsoft.Practices.EnterpriseLibrary.Data;" + System.Environment.NewLine);
            sb.Append("using " + Namespace.Substring(0, Namespace.IndexOf(".DataAccess")) + ".BusinessEntities;" + System.Environment.NewLine);
            sb.Append(System.Environment.NewLine);
            sb.Append("namespace " + Namespace + System.Environment.NewLine);
            sb.Append("{" + System.Environment.NewLine);
            sb.Append("\tinternal class " + command.CommandFactoryName
                + ": IDeleteFactory<" + command.InputMappings[0].PropertyType
                + ">" + System.Environment.NewLine);
            sb.Append("\t{" + System.Environment.NewLine);
            sb.Append("\t\tpublic DbCommand ConstructDeleteCommand(Database db,");
            foreach (RepColumnMapping mapping in command.InputMappings)
            {
                if (j == 0)
                    ++j;
                else
                    sb.Append(",");
                sb.Append(mapping.PropertyType + " " + EntityString.FormatVariable(mapping.PropertyName));
            }
            sb.Append(")" + System.Environment.NewLine);
            sb.Append("\t\t{" + System.Environment.NewLine);

            //SPROC
            if (command.Query is StoredProcedureQuery)
            {
                StoredProcedureQuery query = command.Query as StoredProcedureQuery;
                sb.Append("\t\t\tDbCommand command = db.GetStoredProcCommand(\"" + query.Schema + "." + query.CommandText + "\");" + System.Environment.NewLine);
            }

            //Input parameter block
            foreach (RepColumnMapping mapping in command.InputMappings)
            {
                if (mapping.ParameterDirection == ParameterDirection.Input)
                {
                    sb.Append("\t\t\tdb.AddInParameter(command, \"" + mapping.ParameterName + "\"," +
                        RepHelper.DefineParameterDataType(mapping.PropertyType) +
                        "," + EntityString.FormatVariable(mapping.PropertyName) + ");" +
                        System.Environment.NewLine);
                }
                else if (mapping.ParameterDirection == ParameterDirection.InputOutput && mapping.IsId == true)
                {
                    sb.Append("\t\t\tdb.AddOutParameter(command, \"" + mapping.ParameterName + "\"," +
                        RepHelper.DefineParameterDataType(mapping.PropertyType) +
                        "," + mapping.ParameterSize + ");" + System.Environment.NewLine);
                }
            }
            sb.Append("\t\t\treturn command;" + System.Environment.NewLine);
            sb.Append("\t\t}" + System.Environment.NewLine);

            sb.Append("\t\tpublic string MapDbParameterToBusinessEntityProperty(string dbParameter)" + System.Environment.NewLine);
            sb.Append("\t\t{" + System.Environment.NewLine);
            sb.Append("\t\t\tswitch (dbParameter)" + System.Environment.NewLine);
            sb.Append("\t\t\t{" + System.Environment.NewLine);
            foreach (RepColumnMapping mapping in command.InputMappings)
            {
                sb.Append("\t\t\t\tcase \"" + mapping.PropertyName + "\":" + System.Environment.NewLine);
                sb.Append("\t\t\t\t\treturn \"" + mapping.PropertyName + "\";" + System.Environment.NewLine); ;
            }
            sb.Append("\t\t\t\tdefault:" + System.Environment.NewLine);
            sb.Append("\t\t\t\t\tthrow new ArgumentException(string.Format(CultureInfo.CurrentCulture, GenericResources.InvalidParameterName), dbParameter);" + System.Environment.NewLine);
            sb.Append("\t\t\t}" + System.Environment.NewLine);
            sb.Append("\t\t}" + System.Environment.NewLine);
            sb.Append("\t}" + System.Environment.NewLine);
            sb.Append("}" + System.Environment.NewLine);

            return sb.ToString();
        }
        /// <summary>
        /// Delete counterpart of the complex selection forms. It takes one identity object, built
        /// from MethodName plus "Identity", and reads every in parameter from it.
        /// </summary>
        public string BuildDeleteCommandComplexRepository(RepEntity entity, RemoveCommand command, string Namespace)
        {
            StringBuilder sb = new StringBuilder();


            sb.Append("using System;" + System.Environment.NewLine);
            sb.Append("using System.Text;" + System.Environment.NewLine);
            sb.Append("using System.Collections.Generic;" + System.Environment.NewLine);
            sb.Append("using System.Data;" + System.Environment.NewLine);
            sb.Append("using System.Data.Common;" + System.Environment.NewLine);
            sb.Append("using System.Globalization;" + System.Environment.NewLine);
            sb.Append("using Microsoft.Practices.EnterpriseLibrary.Data;" + System.Environment.NewLine);
            sb.Append("using " + Namespace.Substring(0, Namespace.IndexOf(".DataAccess")) + ".BusinessEntities;" + System.Environment.NewLine);
            sb.Append(System.Environment.NewLine);
            sb.Append("namespace " + Namespace + System.Environment.NewLine);
            sb.Append("{" + System.Environment.NewLine);
            sb.Append("\tinternal class " + command.CommandFactoryName
                + ": IDeleteFactory<" + EntityString.FormatEntity(command.MethodName + "Identity")
                + ">" + System.Environment.NewLine);
            sb.Append("\t{" + System.Environment.NewLine);
            sb.Append("\t\tpublic DbCommand ConstructDeleteCommand(Database db,"
                + EntityString.FormatEntity(command.MethodName + "Identity") + " "
                + EntityString.FormatVariable(command.MethodName + "Identity") + ")"
                + System.Environment.NewLine);
            sb.Append("\t\t{" + System.Environment.NewLine);

            //SPROC
            if (command.Query is StoredProcedureQuery)
            {
                StoredProcedureQuery query = command.Query as StoredProcedureQuery;
                sb.Append("\t\t\tDbCommand command = db.GetStoredProcCommand(\"" + query.Schema + "." + query.CommandText + "\");" + System.Environment.NewLine);
            }

            //Input parameter block
            foreach (RepColumnMapping mapping in command.InputMappings)
            {
                if (mapping.ParameterDirection == ParameterDirection.Input)
                {
                    // The generated line reads a member of the identity object named by
                    // FormatProperty(PropertyName). The identity type in the generated project
                    // therefore needs such a member for every Input mapping.
                    sb.Append("\t\t\tdb.AddInParameter(command, \"" + mapping.ParameterName + "\"," +
                        RepHelper.DefineParameterDataType(mapping.PropertyType) +
                        "," + EntityString.FormatVariable(command.MethodName + "Identity") + "."
                        + EntityString.FormatProperty(mapping.PropertyName) + ");" + 
                        System.Environment.NewLine);
                }
                else if (mapping.ParameterDirection == ParameterDirection.InputOutput && mapping.IsId == true)
                {
                    sb.Append("\t\t\tdb.AddOutParameter(command, \"" + mapping.ParameterName + "\"," +
                        RepHelper.DefineParameterDataType(mapping.PropertyType) +
                        "," + mapping.ParameterSize + ");" + 
                        System.Environment.NewLine);
                }
            }

            sb.Append("\t\t\treturn command;" + System.Environment.NewLine);
            sb.Append("\t\t}" + System.Environment.NewLine);

            sb.Append("\t\tpublic string MapDbParameterToBusinessEntityProperty(string dbParameter)" + System.Environment.NewLine);
            sb.Append("\t\t{" + System.Environment.NewLine);
            sb.Append("\t\t\tswitch (dbParameter)" + System.Environment.NewLine);
            sb.Append("\t\t\t{" + System.Environment.NewLine);
            foreach (RepColumnMapping mapping in command.InputMappings)
            {
                sb.Append("\t\t\t\tcase \"" + mapping.PropertyName + "\":" + System.Environment.NewLine);
                sb.Append("\t\t\t\t\treturn \"" + mapping.PropertyName + "\";" + System.Environment.NewLine); ;
            }
            sb.Append("\t\t\t\tdefault:" + System.Environment.NewLine);
            sb.Append("\t\t\t\t\tthrow new ArgumentException(string.Format(CultureInfo.CurrentCulture, GenericResources.InvalidParameterName), dbParameter);" + System.Environment.NewLine);
            sb.Append("\t\t\t}" + System.Environment.NewLine);
            sb.Append("\t\t}" + System.Environment.NewLine);
            sb.Append("\t}" + System.Environment.NewLine);
            sb.Append("}" + System.Environment.NewLine);

            // The returned string holds the whole generated file; nothing in this class writes it
            // out.
            return sb.ToString();
        }

    }
}
