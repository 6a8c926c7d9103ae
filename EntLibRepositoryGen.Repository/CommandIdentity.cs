/*
 * Generates C# source text for a class that holds the inputs of one RepCommand. Build writes the
 * usings, the namespace and the class header, then asks Buildfield and Buildproperty for a private
 * field and a public property for each entry of Command.InputMappings, and closes with the
 * constructors. The class name is FormatEntity of MethodName plus "Identity". Build,
 * BuildDefaultConstructor and BuildCompleteConstructor each recompute that name, so the three
 * agree. Only MethodName and InputMappings shape the output. The stored entity is exposed through
 * Entity but never read by the builders.
 */
using System;
using System.Text;

namespace EntLibRepositoryGen.Repository
{
    /// <summary>
    /// Emits the C# source of a parameter class named after the command's method plus "Identity",
    /// with one field, one property and one constructor argument per input mapping.
    /// </summary>
    public class CommandIdentity
    {
        #region Filds
        /// <summary>
        /// Held only to be returned by Entity; no builder method reads it.
        /// </summary>
        private RepEntity _entity;
        /// <summary>
        /// Supplies MethodName for the class name and InputMappings for the members. A null command
        /// makes every builder method throw when it reads them.
        /// </summary>
        private RepCommand _command;
        /// <summary>
        /// Inserted as given after "namespace "; a null value concatenates as an empty string.
        /// </summary>
        private string _namespace;
        #endregion

        #region Propetes
        public RepEntity Entity
        {
            get { return _entity; }
        }

        public RepCommand Command
        {
            get { return _command; }
        }

        public string Namespace
        {
            get { return _namespace; }
        }
        #endregion
       
        #region Constructors
        /// <summary>
        /// Stores the three arguments with no checks.
        /// </summary>
        public CommandIdentity(RepEntity entity, RepCommand command, string _namespace)
        {
            this._entity = entity;
            this._command = command;
            this._namespace = _namespace;
        }
        #endregion

        #region Public Method
        /// <summary>
        /// The output order is usings, namespace, class, then a field and property pair per
        /// mapping, then the two constructors. With no input mappings the class holds only the
        /// parameterless constructor.
        /// </summary>
        public string Build()
        {
            StringBuilder constructorBuilder = new StringBuilder();

            constructorBuilder.Append("using System;" + Environment.NewLine);
            constructorBuilder.Append("using System.Text;" + Environment.NewLine);
            constructorBuilder.Append(Environment.NewLine);

            constructorBuilder.Append("namespace " + Namespace + Environment.NewLine);
            constructorBuilder.Append("{" + Environment.NewLine);

            // Example: MethodName "getById" gives "GetByIdIdentity", because FormatEntity only
            // raises the first letter of the joined string. A null MethodName gives a class named
            // "Identity".
            constructorBuilder.Append("\tpublic class " + EntityString.FormatEntity(Command.MethodName + "Identity") + Environment.NewLine);
            constructorBuilder.Append("\t{" + Environment.NewLine);

            // InputMappings must not be null here; the RepCommand constructors set it to an empty
            // collection when none is given. Each mapping adds a field and its wrapping property,
            // in list order.
            foreach (RepColumnMapping columnMapping in Command.InputMappings)
            {
                constructorBuilder.Append(Buildfield(columnMapping));
                constructorBuilder.Append(Buildproperty(columnMapping));
            }

            constructorBuilder.Append(BuildDefaultConstructor());
            // The complete constructor is skipped when there are no mappings, because it would
            // have the same empty signature as the default one.
            if (Command.InputMappings.Count > 0)
                constructorBuilder.Append(BuildCompleteConstructor());

            constructorBuilder.Append("\t}" + Environment.NewLine);
            constructorBuilder.Append("}" + Environment.NewLine);

            return constructorBuilder.ToString();
        }

        /// <summary>
        /// Object, string and Byte[] are emitted as they are because those type strings can already
        /// hold null. Any other nullable type is wrapped in Nullable&lt;&gt;. The match is exact
        /// and case-sensitive, so "String" or "object" would be wrapped.
        /// </summary>
        public string Buildfield(RepColumnMapping columnMapping)
        {
            StringBuilder fieldBuilder = new StringBuilder();

            // Example: a nullable mapping of type "int" named "customerId" becomes "private
            // Nullable<int> _customerId;".
            if (columnMapping.IsNullable)
            {
                if (columnMapping.PropertyType == "Object" || columnMapping.PropertyType == "string" || columnMapping.PropertyType == "Byte[]")
                {
                    fieldBuilder.Append("\t\tprivate " + columnMapping.PropertyType + " " + EntityString.FormatField(columnMapping.PropertyName) + ";" + Environment.NewLine);
                }
                else
                {
                    fieldBuilder.Append("\t\tprivate Nullable<" + columnMapping.PropertyType + "> " + EntityString.FormatField(columnMapping.PropertyName) + ";" + Environment.NewLine);
                }

            }
            else
            {
                fieldBuilder.Append("\t\tprivate " + columnMapping.PropertyType + " " + EntityString.FormatField(columnMapping.PropertyName) + ";" + Environment.NewLine);
            }

            // The blank line separates this field from the property that Build appends next.
            fieldBuilder.Append(Environment.NewLine);

            return fieldBuilder.ToString();
        }


        /// <summary>
        /// The type chosen here must follow the same rule as Buildfield, or the generated getter
        /// and setter would not match the field type.
        /// </summary>
        public string Buildproperty(RepColumnMapping columnMapping)
        {
            StringBuilder propertyBuilder = new StringBuilder();

            // Example: a nullable "Byte[]" mapping named "photo" gives "public Byte[] Photo", with
            // accessors that read and write "_photo".
            if (columnMapping.IsNullable)
            {
                if (columnMapping.PropertyType == "Object" || columnMapping.PropertyType == "string" || columnMapping.PropertyType == "Byte[]")
                {
                    propertyBuilder.Append("\t\tpublic " + columnMapping.PropertyType + " " + EntityString.FormatProperty(columnMapping.PropertyName) + Environment.NewLine);
                    propertyBuilder.Append("\t\t{" + Environment.NewLine);
                    propertyBuilder.Append("\t\t\tget { return " + EntityString.FormatField(columnMapping.PropertyName) + "; }" + Environment.NewLine);
                    propertyBuilder.Append("\t\t\tset { " + EntityString.FormatField(columnMapping.PropertyName) + " = value; }" + Environment.NewLine);
                    propertyBuilder.Append("\t\t}" + Environment.NewLine);
                }
                else
                {
                    propertyBuilder.Append("\t\tpublic Nullable<" + columnMapping.PropertyType + "> " + EntityString.FormatProperty(columnMapping.PropertyName) + Environment.NewLine);
                    propertyBuilder.Append("\t\t{" + Environment.NewLine);
                    propertyBuilder.Append("\t\t\tget { return " + EntityString.FormatField(columnMapping.PropertyName) + " ; }" + Environment.NewLine);
                    propertyBuilder.Append("\t\t\tset { " + EntityString.FormatField(columnMapping.PropertyName) + " = value; }" + Environment.NewLine);
                    propertyBuilder.Append("\t\t}" + Environment.NewLine);
                }
            }
            else
            {
                // Non-nullable mappings keep PropertyType as written, like the field in the else
                // branch of Buildfield.
                propertyBuilder.Append("\t\tpublic " + columnMapping.PropertyType + " " + EntityString.FormatProperty(columnMapping.PropertyName) + Environment.NewLine);
                propertyBuilder.Append("\t\t{" + Environment.NewLine);
                propertyBuilder.Append("\t\t\tget { return " + EntityString.FormatField(columnMapping.PropertyName) + "; }" + Environment.NewLine);
                propertyBuilder.Append("\t\t\tset { " + EntityString.FormatField(columnMapping.PropertyName) + " = value; }" + Environment.NewLine);
                propertyBuilder.Append("\t\t}" + Environment.NewLine);
            }

            return propertyBuilder.ToString();
        }

        public string BuildDefaultConstructor()
        {
            // Uses the same FormatEntity(MethodName + "Identity") expression as Build, so the
            // constructor name matches the class header.
            return "\t\tpublic " + EntityString.FormatEntity(Command.MethodName + "Identity") + "()" + Environment.NewLine +
                "\t\t{ }" + Environment.NewLine;

        }

        /// <summary>
        /// The parameter list is built comma-separated, and count only marks whether the first
        /// parameter has been written yet. Each body line assigns through the property, so a
        /// parameter named like the property still binds to the argument.
        /// </summary>
        public string BuildCompleteConstructor()
        {
            StringBuilder constructor = new StringBuilder();

            int count = 0;
            constructor.Append("\t\tpublic " + EntityString.FormatEntity(Command.MethodName + "Identity") + "(");
            // The type of each parameter is chosen by the same rule as Buildfield and
            // Buildproperty, so each argument assigns to its property without conversion.
            foreach (RepColumnMapping columnMapping in Command.InputMappings)
            {
                if (columnMapping.IsNullable)
                {
                    if (columnMapping.PropertyType == "Object" || columnMapping.PropertyType == "string" || columnMapping.PropertyType == "Byte[]")
                    {
                        if (count == 0)
                            count++;
                        else
                            constructor.Append(",");
                        constructor.Append(columnMapping.PropertyType + " " + EntityString.FormatVariable(columnMapping.PropertyName));
                    }
                    else
                    {
                        if (count == 0)
                            count++;
                        else
                            constructor.Append(",");
                        constructor.Append("Nullable<" + columnMapping.PropertyType + "> " + EntityString.FormatVariable(columnMapping.PropertyName));
                    }

                }
                else
                {
                    if (count == 0)
                        count++;
                    else
                        constructor.Append(",");
                    constructor.Append(columnMapping.PropertyType + " " + EntityString.FormatVariable(columnMapping.PropertyName));
                }
            }
            // Example: mappings "Id" (int, not nullable) and "Class" (nullable string) give "(int
            // id,string _class)". FormatVariable turns "Class" into "_class" because "class"
            // matches the keyword pattern.
            constructor.Append(")" + Environment.NewLine);

            constructor.Append("\t\t{" + Environment.NewLine);

            // Assignments follow the parameter order. Each one targets FormatProperty of the
            // mapping name, which is the same property name that Buildproperty declared.
            foreach (RepColumnMapping columnMapping in Command.InputMappings)
            {
                constructor.Append("\t\t\tthis." + EntityString.FormatProperty(columnMapping.PropertyName) + " = " + EntityString.FormatVariable(columnMapping.PropertyName) + ";" + Environment.NewLine);
            }

            constructor.Append("\t\t}" + Environment.NewLine);

            return constructor.ToString();
        }

        #endregion
    }
}
