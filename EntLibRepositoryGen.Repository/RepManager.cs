/*
 * Turns an entity set into a four-project solution in memory and then writes it out. Build first
 * makes a business entities project with one generated class per entity. It then makes a data
 * access project from template files under a generic directory, whose namespaces are rewritten to
 * the solution name, plus Enterprise Library references, a resource file, and generated
 * interfaces, repositories, commands, identity classes and factories for each entity. A business
 * logic project and a Windows application project that reference the earlier ones follow. The four
 * projects are added in that order before the solution's own Build writes them to the output path.
 */
using System;
using System.Collections.Generic;
using EntLibRepositoryGen.VisualStudio;
using System.IO;
using System.Xml;

namespace EntLibRepositoryGen.Repository
{
    /// <summary>
    /// Holds what Build reads; the entity set and solution name are fixed at construction, while
    /// the template directory, entity mappings and connection string also have setters.
    /// </summary>
    public class RepManager
    {
        private RepEntitySet entitySet;
        private string solutionName;
        /// <summary>
        /// Root of the template tree; Build joins it with a backslash and the Generic, SQLServer,
        /// EntLib or Res subfolder, so each of those must exist.
        /// </summary>
        private string genericDirectoryPath;
        private List<RepEntityMapping> _entityMappings;
        /// <summary>
        /// Goes XML-escaped into the GUI project's configuration file under the name solutionName
        /// plus "ConnectionString".
        /// </summary>
        private string _databaseConnectionsString;

        public RepEntitySet EntitySet
        { 
            get { return entitySet; } 
        }

        public string SolutionName
        {
            get { return solutionName; }
        }

        public string GenericDirectoryPath
        {
            set { genericDirectoryPath = value;}
            get { return genericDirectoryPath; }
        }
        public List<RepEntityMapping> EntityMappings
        {
            set { _entityMappings = value; }
            get { return _entityMappings; }
        }

        public string DatabaseConnectionsString
        {
            set { _databaseConnectionsString = value; }
            get { return _databaseConnectionsString; }
        }

        /// <summary>
        /// Stores the arguments without checks; a null entity set or template path only fails once
        /// Build reaches it.
        /// </summary>
        public RepManager(RepEntitySet entitySet, List<RepEntityMapping> entityMappings, string solutionName, string databaseConnectionString, string genericDirectoryPath)
        {
            this.entitySet = entitySet;
            this.EntityMappings = entityMappings;
            this.solutionName = solutionName;
            this.DatabaseConnectionsString = databaseConnectionString;
            this.genericDirectoryPath = genericDirectoryPath;
        } 
         
        public void Build(string outPutPath)
        {
            // The solution name prefixes every project name and namespace; for example "Shop"
            // yields Shop.BusinessEntities, Shop.DataAccess, Shop.BusinessLogic and Shop.Gui.
            VisualStudioSolution vssolution = new VisualStudioSolution(solutionName);            

            /*Business Entities generation*/

            var businessEntitiesProject = new VisualStudioProject(solutionName+ ".BusinessEntities");


            // Each entity gives one file named by its EntityName, with content from
            // BusinessEntityGenerator.
            foreach (RepEntity entity in entitySet.Entities)
            {
                //Create the buisiness entity                
                var businessEntityGenerator = new BusinessEntityGenerator(entity,solutionName + ".BusinessEntities");
                businessEntitiesProject.Files.Add(new VisualStudioFile(solutionName + ".BusinessEntities", entity.EntityName, businessEntityGenerator.BuildEntity()));
            }

            vssolution.Projects.Add(businessEntitiesProject);

            /*Data Access generation*/

            var dataAccessLayer = new VisualStudioProject(solutionName + ".DataAccess");

            //Get Generic Files 
            var genericFiles = Directory.GetFiles(genericDirectoryPath +@"\Generic\");
            // Every file in the Generic folder is copied whatever its extension, and the extension
            // is dropped from the name handed to VisualStudioFile; Directory.GetFiles throws if
            // the folder is absent.
            foreach (var file in genericFiles)
            {
                //Read content
                var contentFile = VisualStudiohelper.ReadFile(file);
                // Replace matches only this exact, case-sensitive text, so the Generic
                // subnamespace collapses into the data access root namespace; a template written
                // any other way keeps its own namespace.
                contentFile = contentFile.Replace("namespace EntLibRep.DataAccess.Generic", "namespace " + solutionName + ".DataAccess");
                // The path puts the file in a Generic folder of the project, and this first
                // argument starts with "namespace ".
                dataAccessLayer.Files.Add(new VisualStudioFile("namespace " + solutionName + ".DataAccess", "Generic\\" + Path.GetFileNameWithoutExtension( file), contentFile));
            }

            // SQLServer templates keep a SQLServer subnamespace, so "Shop" turns them into
            // Shop.DataAccess.SQLServer, the namespace the generated repositories import below.
            var sqlServerFiles = Directory.GetFiles(genericDirectoryPath + @"\SQLServer\");
            foreach (var file in sqlServerFiles)
            {
                //Read content
                var contentFile = VisualStudiohelper.ReadFile(file);
                contentFile = contentFile.Replace("namespace EntLibRep.DataAccess.SQLServer", "namespace " + solutionName + ".DataAccess.SQLServer");
                // Files land in a SQLServer folder of the data access project.
                dataAccessLayer.Files.Add(new VisualStudioFile("namespace EntLibRep.DataAccess.SQLServer", "SQLServer\\" + Path.GetFileNameWithoutExtension(file), contentFile));
            }

            //Add entLib references
            dataAccessLayer.References.Add(new AssemblyReference("Microsoft.Practices.EnterpriseLibrary.Common, Version=3.1.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a, processorArchitecture=MSIL", this.genericDirectoryPath + @"\EntLib\Microsoft.Practices.EnterpriseLibrary.Common.dll"));
            // The Enterprise Library assemblies are referenced by full strong name, with hint
            // paths in the EntLib folder of the template directory.
            dataAccessLayer.References.Add(new AssemblyReference("Microsoft.Practices.EnterpriseLibrary.Data, Version=3.1.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a, processorArchitecture=MSIL", this.genericDirectoryPath + @"\EntLib\Microsoft.Practices.EnterpriseLibrary.Data.dll"));
            dataAccessLayer.References.Add(new AssemblyReference("Microsoft.Practices.ObjectBuilder, Version=1.0.51206.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a, processorArchitecture=MSIL", this.genericDirectoryPath + @"\EntLib\Microsoft.Practices.ObjectBuilder.dll"));

            //Add Resource file
            XmlDocument doc = new XmlDocument();
            // Load parses the resx as XML and throws if it is missing or malformed; its InnerXml
            // becomes the resource content.
            doc.Load(this.genericDirectoryPath + @"\Res\GenericResources.resx");
            var designerFileContent = VisualStudiohelper.ReadFile(this.genericDirectoryPath + @"\Res\GenericResources.Designer.cs");
            // Gets the same namespace rewrite as the Generic templates, so the designer class sits
            // in the same namespace as those files.
            designerFileContent = designerFileContent.Replace("namespace EntLibRep.DataAccess.Generic", "namespace " + solutionName + ".DataAccess");

            // The resource pair is placed as Generic\GenericResources beside the copied templates.
            dataAccessLayer.ResourceFiles.Add(new ResourcesFile(@"Generic\GenericResources", "namespace " + solutionName + ".DataAccess", doc.InnerXml, designerFileContent));


            //Generate The Interfaces

            foreach (RepEntity entity in entitySet.Entities)
            {

                // Each entity gets an I{EntityName}Repository file in a folder named after the
                // entity; the import lets the generated code name the entity classes.
                var interfaceEntityRepository = new InterfaceEntityRepository(solutionName + ".DataAccess", entity);
                interfaceEntityRepository.Imports.Add(solutionName + ".BusinessEntities");
                dataAccessLayer.Files.Add(new VisualStudioFile("namespace " + solutionName + ".DataAccess", entity.EntityName + @"\I" + entity.EntityName + "Repository", interfaceEntityRepository.Build()));
                
            }

            //Generate the entity managers

            foreach (RepEntity entity in entitySet.Entities)
            {

                // The repository also imports the SQLServer namespace of the copied templates,
                // besides the business entities.
                var entityRepository = new EntityRepository(solutionName + ".DataAccess", entity);
                entityRepository.Imports.Add(solutionName + ".BusinessEntities");
                entityRepository.Imports.Add(solutionName + ".DataAccess.SQLServer");
                dataAccessLayer.Files.Add(new VisualStudioFile("namespace " + solutionName + ".DataAccess", entity.EntityName + @"\" + entity.EntityName + "Repository", entityRepository.Build()));

            }

            //Now Generate The Commands            
            foreach (RepEntity entity in entitySet.Entities)
            {
                
                // Every command yields exactly one file, named by its CommandFactoryName, in the
                // entity's folder; for example entity "Order" with factory name "GetOrderCommand"
                // gives Order\GetOrderCommand.
                foreach (RepCommand command in entity.Commands)
                {
                    // A new factory is made for each command, and the data access namespace is
                    // passed to every builder call.
                    var commandFactory = new EntityCommandFactory();
                    // Stays empty for a command type none of the tests below match, and such a
                    // command still gets a file with empty content.
                    var commandContent = string.Empty;

                    // The type tests are separate ifs, not else-if, so if a command ever satisfied
                    // more than one, the later builder's output would replace the earlier one.
                    if (command is GetAllCommand)
                        commandContent = commandFactory.BuildGetAllCommandRepository(entity, (GetAllCommand)command, solutionName + ".DataAccess");

                    // One input mapping means a simple key lookup, and more than one a composite
                    // key; for example two mappings select the complex builder, as EntityRepository
                    // decides.
                    if (command is GetManyCommand)
                    {
                        if (command.InputMappings.Count > 1)
                            commandContent = commandFactory.BuildGetManyCommandComplexRepository(entity, (GetManyCommand)command, solutionName + ".DataAccess");
                        else
                            commandContent = commandFactory.BuildGetManyCommandSimpleRepository(entity, (GetManyCommand)command, solutionName + ".DataAccess");
                    }

                    if (command is GetOneCommand)
                    {
                        // The same mapping count rule as for GetManyCommand; zero or one mapping
                        // picks the simple builder.
                        if (command.InputMappings.Count > 1)
                            commandContent = commandFactory.BuildGetOneCommandComplexRepository(entity, (GetOneCommand)command, solutionName + ".DataAccess");
                        else
                            commandContent = commandFactory.BuildGetOneCommandSimpleRepository(entity, (GetOneCommand)command, solutionName + ".DataAccess");
                    }

                    // Add and Update have a single builder each, whatever the number of input
                    // mappings.
                    if (command is AddCommand)
                        commandContent = commandFactory.BuildAddCommandRepository(entity, (AddCommand)command, solutionName + ".DataAccess");

                    if (command is UpdateCommand)
                        commandContent = commandFactory.BuildUpdateCommandRepository(entity, (UpdateCommand)command, solutionName + ".DataAccess");

                    if (command is RemoveCommand)
                    {
                        // Removal uses the same split: two or more input mappings go to the
                        // complex delete builder.
                        if (command.InputMappings.Count > 1)
                            commandContent = commandFactory.BuildDeleteCommandComplexRepository(entity, (RemoveCommand)command, solutionName + ".DataAccess");
                        else
                            commandContent = commandFactory.BuildDeleteCommandSimpleRepository(entity, (RemoveCommand)command, solutionName + ".DataAccess");
                    }

                    // All commands of an entity share its folder, so two commands with the same
                    // CommandFactoryName would give two files with the same path.
                    dataAccessLayer.Files.Add(new VisualStudioFile("namespace " + solutionName + ".DataAccess", entity.EntityName + @"\" + command.CommandFactoryName, commandContent));
                }
                
            }

            //Now Do The Command identities // One for each find command that has more than one resutl argument           
            foreach (RepEntity entity in entitySet.Entities)
            {

                foreach (RepCommand command in entity.Commands)
                {
                    // Identity classes are made for exactly the cases that chose a complex builder
                    // above: GetMany, GetOne or Remove commands with more than one input mapping.
                    if (command is GetManyCommand || command is GetOneCommand || command is RemoveCommand)
                    {
                        if (command.InputMappings.Count > 1)
                        {
                            var commandIdentity = new CommandIdentity(entity, command, solutionName + ".DataAccess");
                            // Named after MethodName plus "Identity"; for example method
                            // "FindByCustomerAndDate" on entity "Order" gives
                            // Order\FindByCustomerAndDateIdentity, and the first argument here is
                            // the bare namespace.
                            dataAccessLayer.Files.Add(new VisualStudioFile(solutionName + ".DataAccess", entity.EntityName + @"\" + command.MethodName + "Identity", commandIdentity.Build()));
                        }
                    }
                }

            }

            //Now Do The Factories
            foreach (RepEntity entity in entitySet.Entities)
            {
                // One factory for each command that reads entities, named as EntityRepository
                // instantiates it.
                foreach (RepCommand command in entity.Commands)
                {
                    if (command is GetAllCommand || command is GetManyCommand || command is GetOneCommand)
                    {
                        // The factory is built per command, so an entity with three read commands
                        // gets three factory files.
                        var entityFactory = new EntityFactory(solutionName + ".DataAccess", entity, command);
                        entityFactory.Imports.Add(solutionName + ".BusinessEntities");
                        // The file name is the factory's EntityFactoryName in the entity's folder.
                        dataAccessLayer.Files.Add(new VisualStudioFile("namespace " + solutionName + ".DataAccess", entity.EntityName + @"\" + entityFactory.EntityFactoryName, entityFactory.Build()));
                    }
                }
            }

            // The data access project references the business entities project only, since the
            // generated code imports its namespace.
            dataAccessLayer.ProjectReferences.Add(new ProjectReference(businessEntitiesProject));
            vssolution.Projects.Add(dataAccessLayer);

            /*Business Layer generation*/

            var businessLayerProject = new VisualStudioProject(solutionName + ".BusinessLogic");

            // One Repositories file covers the whole entity set, importing the data access
            // namespace.
            var businessLayerGenerator = new BusinessLogicGenerator(solutionName + ".BusinessLogic", entitySet);
            businessLayerGenerator.Imports.Add(solutionName + ".DataAccess");
            // This name matches the name written into the GUI configuration file, so the generated
            // logic and the config point at the same entry.
            businessLayerGenerator.ConnectionStringNames.Add(solutionName + "ConnectionString");
            businessLayerProject.Files.Add(new VisualStudioFile(solutionName + ".BusinessLogic", "Repositories", businessLayerGenerator.Build()));

            // The business logic project references both earlier projects.
            businessLayerProject.ProjectReferences.Add(new ProjectReference(businessEntitiesProject));
            businessLayerProject.ProjectReferences.Add(new ProjectReference(dataAccessLayer));

            vssolution.Projects.Add(businessLayerProject);

            //UI project
            var uiProject = new VisualStudioProject(solutionName + ".Gui",OutputType.WindowsApplication);
            // The GUI project is a Windows application with a form named Form1 and a program file
            // that refers to it.
            uiProject.FormFiles.Add(new WindowsFormFile("Form1", solutionName + ".Gui"));
            uiProject.Files.Add(new VisualStudioProgramFile(solutionName + ".Gui","Form1"));

            // The connection string is escaped, so quotes, ampersands or angle brackets in it keep
            // the XML valid.
            uiProject.NoneIncludeFiles.Add(new ConfigurationFile(@"<?xml version=""1.0"" encoding=""utf-8"" standalone=""yes""?>
                                                                                                                    <configuration>
                                                                                                                      <connectionStrings>
                                                                                                                        <add name=""" + this.SolutionName + @"ConnectionString"" connectionString=""" + System.Security.SecurityElement.Escape(this.DatabaseConnectionsString) + @""" providerName=""System.Data.SqlClient"" />
                                                                                                                      </connectionStrings>
                                                                                                                    </configuration>"));

            // The GUI references all three class library projects.
            uiProject.ProjectReferences.Add(new ProjectReference(businessEntitiesProject));
            uiProject.ProjectReferences.Add(new ProjectReference(businessLayerProject));
            uiProject.ProjectReferences.Add(new ProjectReference(dataAccessLayer));

            // Added last; the solution's Build then writes all four projects under outPutPath.
            vssolution.Projects.Add(uiProject);

            //Build the solution
            vssolution.Build(outPutPath);

        }

        /// <summary>
        /// Despite its name, compares the given name with each entity's EntityName, not with
        /// EntityMappings, using ordinal case-sensitive string equality.
        /// </summary>
        bool FindEntityMapping(string entityMappingName)
        {
            foreach (RepEntity ent in this.EntitySet.Entities)
                if (ent.EntityName == entityMappingName)
                    return true;
            // Reached when no entity matches, including when the entity set is empty.
            return false;
        }

    }
}
