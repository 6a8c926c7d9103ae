/*
 * Generates C# source text for an entity class from a RepEntity. BuildEntity writes the usings and
 * the namespace and class header, then asks Buildfield and Buildproperty for a private field and a
 * public property for each entry of entity.Properties, and finishes with BuildDefaultConstructor
 * and BuildCompleteConstructor. The four builder methods read only the entity and namespace given
 * to the constructor, so each can also be called alone. Every class or constructor name they emit
 * is EntityString.FormatEntity of the same EntityName, which keeps the constructor names equal to
 * the class name. Backing fields are named by FormatField, properties by FormatProperty and
 * constructor parameters by FormatVariable.
 */
using System;
using System.Text;

namespace EntLibRepositoryGen.Repository
{
    /// <summary>
    /// Emits the C# source of an entity class with one field, one property and one constructor
    /// argument per RepProperty, using the same layout as CommandIdentity.
    /// </summary>
    public class BusinessEntityGenerator
    {
        #region Filds
        /// <summary>
        /// Supplies the class name and the property list that every builder method reads.
        /// </summary>
        RepEntity entity;
        /// <summary>
        /// Written as given after "namespace " in the output; C# concatenation turns null into an
        /// empty string, so a null value yields "namespace " with no name.
        /// </summary>
        string _namespace;
        #endregion

        #region Propetes
        public RepEntity Entity
        {
            get { return entity; }
        }

        public string Namespace
        {
            get { return _namespace; }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Stores both values as given with no checks, so a null entity fails only later, when a
        /// builder method reads EntityName or Properties.
        /// </summary>
        public BusinessEntityGenerator(RepEntity entity, string _namespace)
        {
            this.entity = entity;
            this._namespace = _namespace;
        }
        #endregion
        #region Public Method
        /// <summary>
        /// The class name comes from FormatEntity, and the same name must be used by both
        /// constructors. With no properties the complete constructor takes no parameters and
        /// duplicates the default one, so the generated code will not compile.
        /// </summary>
        public string BuildEntity()
        {
            // One builder collects the whole file, and the pieces are appended in the order they
            // appear in the generated source.
            StringBuilder constructorBuilder = new StringBuilder();

            constructorBuilder.Append("using System;" + Environment.NewLine);
            constructorBuilder.Append("using System.Text;" + Environment.NewLine);
            constructorBuilder.Append(Environment.NewLine);

            constructorBuilder.Append("namespace " + Namespace + Environment.NewLine);
            constructorBuilder.Append("{" + Environment.NewLine);

            // Example: EntityName "customer" becomes "public class Customer". A one-character name
            // such as "c" stays as it is, because FormatEntity leaves short names untouched.
            constructorBuilder.Append("\tpublic class " + EntityString.FormatEntity(entity.EntityName) + Environment.NewLine);
            constructorBuilder.Append("\t{" + Environment.NewLine);

            // Field and property are written as a pair for each entry, so each backing field sits
            // just above the property that wraps it, in the order of entity.Properties.
            foreach (RepProperty property in entity.Properties)
            {
                constructorBuilder.Append(Buildfield(property));
                constructorBuilder.Append(Buildproperty(property));
            }

            // The constructors come last, after every field and property pair.
            constructorBuilder.Append(BuildDefaultConstructor());
            constructorBuilder.Append(BuildCompleteConstructor());

            constructorBuilder.Append("\t}" + Environment.NewLine);
            constructorBuilder.Append("}" + Environment.NewLine);

            return constructorBuilder.ToString();
        }

        /// <summary>
        /// Reference-like type strings (exactly "Object", "string", "Byte[]") stay as they are.
        /// Other nullable types become Nullable&lt;T&gt;.
        /// </summary>
        public string Buildfield(RepProperty property)
        {
            // Example: a nullable "Int32" named "Age" yields "private Nullable<Int32> _age;",
            // while a nullable "string" named "Name" yields "private string _name;".
            StringBuilder fieldBuilder = new StringBuilder();
            
            if (property.IsNullable)
            {
                if (property.CtsType == "Object" || property.CtsType == "string" || property.CtsType =="Byte[]")
                {
                    fieldBuilder.Append("\t\tprivate " + property.CtsType + " " + EntityString.FormatField(property.PropertyName) + ";" + Environment.NewLine);
                }
                else
                {
                    fieldBuilder.Append("\t\tprivate Nullable<" + property.CtsType + "> " + EntityString.FormatField(property.PropertyName) + ";" + Environment.NewLine);
                }
               
            }
            else
            {
                fieldBuilder.Append("\t\tprivate " + property.CtsType + " " + EntityString.FormatField(property.PropertyName) + ";" + Environment.NewLine);
            }

            // The trailing blank line separates this field from the property that BuildEntity
            // appends next.
            fieldBuilder.Append(Environment.NewLine);

            return fieldBuilder.ToString();
        }


        /// <summary>
        /// Must pick the property type the same way Buildfield picks the field type.
        /// </summary>
        public string Buildproperty(RepProperty property)
        {
            StringBuilder propertyBuilder = new StringBuilder();

            // Example: a nullable "DateTime" named "created" yields a property "Created" of type
            // Nullable<DateTime>, whose getter and setter use the field "_created".
            if (property.IsNullable)
            {
                if (property.CtsType == "Object" || property.CtsType == "string" || property.CtsType == "Byte[]")
                {
                    propertyBuilder.Append("\t\tpublic " + property.CtsType + " " + EntityString.FormatProperty(property.PropertyName) + Environment.NewLine);
                    propertyBuilder.Append("\t\t{" + Environment.NewLine);
                    propertyBuilder.Append("\t\t\tget { return " + EntityString.FormatField(property.PropertyName) + "; }" + Environment.NewLine);
                    propertyBuilder.Append("\t\t\tset { " + EntityString.FormatField(property.PropertyName) + " = value; }" + Environment.NewLine);
                    propertyBuilder.Append("\t\t}" + Environment.NewLine);
                }
                else
                {
                    propertyBuilder.Append("\t\tpublic Nullable<" + property.CtsType + "> " + EntityString.FormatProperty(property.PropertyName) + Environment.NewLine);
                    propertyBuilder.Append("\t\t{" + Environment.NewLine);
                    propertyBuilder.Append("\t\t\tget { return " + EntityString.FormatField(property.PropertyName) + " ; }" + Environment.NewLine);
                    propertyBuilder.Append("\t\t\tset { " + EntityString.FormatField(property.PropertyName) + " = value; }" + Environment.NewLine);
                    propertyBuilder.Append("\t\t}" + Environment.NewLine);
                }
                }
                else
                {
                    // Non-nullable properties use CtsType exactly as written, matching the field
                    // that Buildfield writes in its own else branch.
                    propertyBuilder.Append("\t\tpublic " + property.CtsType + " " + EntityString.FormatProperty(property.PropertyName) + Environment.NewLine);
                    propertyBuilder.Append("\t\t{" + Environment.NewLine);
                    propertyBuilder.Append("\t\t\tget { return " + EntityString.FormatField(property.PropertyName) + "; }" + Environment.NewLine);
                    propertyBuilder.Append("\t\t\tset { " + EntityString.FormatField(property.PropertyName) + " = value; }" + Environment.NewLine);
                    propertyBuilder.Append("\t\t}" + Environment.NewLine);
                }
                
                return propertyBuilder.ToString();
        }

        public string BuildDefaultConstructor()
        {
            // An empty parameterless constructor, named through FormatEntity in the same way as
            // the class header in BuildEntity.
            return "\t\tpublic " + EntityString.FormatEntity(entity.EntityName) + "()" + Environment.NewLine +
                "\t\t{ }" + Environment.NewLine;

        }

        /// <summary>
        /// Parameters get FormatVariable names, such as "_class" for "Class", and are assigned
        /// through FormatProperty names in the same order as the properties.
        /// </summary>
        public string BuildCompleteConstructor()
        {
            StringBuilder constructor = new StringBuilder();

            // count only records whether a parameter has been written yet, so every parameter
            // except the first is preceded by a comma.
            int count = 0;
            constructor.Append("\t\tpublic " + EntityString.FormatEntity(entity.EntityName) + "(");
            // Each parameter type follows the same three-way rule as Buildfield, so each argument
            // can be assigned to its property without conversion.
            foreach (RepProperty property in entity.Properties)
            {
                if (property.IsNullable)
                {
                    if (property.CtsType == "Object" || property.CtsType == "string" || property.CtsType == "Byte[]")
                    {
                        if (count == 0)
                            count++;
                        else
                            constructor.Append(",");
                        constructor.Append(property.CtsType + " " + EntityString.FormatVariable(property.PropertyName));
                    }
                    else
                    {
                        if (count == 0)
                            count++;
                        else
                            constructor.Append(",");
                        constructor.Append("Nullable<" + property.CtsType + "> " + EntityString.FormatVariable(property.PropertyName));
                    }

                }
                else
                {
                    if (count == 0)
                        count++;
                    else
                        constructor.Append(",");
                    constructor.Append(property.CtsType + " " + EntityString.FormatVariable(property.PropertyName));
                }
            }
            // Example: Id (Int32, not nullable) and Name (nullable string) on entity "customer"
            // give "public Customer(Int32 id,string name)", with no space after the comma.
            constructor.Append(")" + Environment.NewLine);

            constructor.Append("\t\t{" + Environment.NewLine);

            // A second pass writes one assignment per property, in the same order as the parameter
            // list.
            foreach (RepProperty property in entity.Properties)
            {
                constructor.Append("\t\t\tthis." + EntityString.FormatProperty(property.PropertyName) + " = " + EntityString.FormatVariable(property.PropertyName) + ";" + Environment.NewLine);
            }

            constructor.Append("\t\t}" + Environment.NewLine);

            return constructor.ToString();
        }
        #endregion

    }
}
