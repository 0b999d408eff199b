using System;
using System.IO;
using Autodesk.Revit.DB;

namespace Fentedor.Revit.SystemSelectors.Parameters
{
    internal class ParameterService : Disposable, IParameterService
    {
        private readonly IParameterInfoService parameterInfoService;

        private readonly Autodesk.Revit.ApplicationServices.Application application;

        private readonly BindingMap bindingMap;

        private string sharedParametersFilename;

        private DefinitionFile definitionFile;

        private DefinitionGroup definitionGroup;

        private bool isInitialized;

        public ParameterService(Document document, IParameterInfoService parameterInfoService)
        {
            if (document == null)
            {
                throw new ArgumentNullException(nameof(document));
            }

            this.parameterInfoService = parameterInfoService ?? throw new ArgumentNullException(nameof(parameterInfoService));
            application = document.Application;
            bindingMap = document.ParameterBindings;
        }

        public void CreateParameterBinding(ParameterInfo parameterInfo, Category category)
        {
            EnsureInitialized();

            var definition = definitionGroup.Definitions[parameterInfo.Name];
            var typeBinding = bindingMap[definition] as TypeBinding;

            if (typeBinding != null)
            {
                typeBinding.Categories.Insert(category);
                bindingMap.ReInsert(definition, typeBinding, parameterInfo.Group.AsRevitEnum());
            }
            else
            {
                var categories = new CategorySet();
                categories.Insert(category);
                typeBinding = application.Create.NewTypeBinding(categories);
                bindingMap.Insert(definition, typeBinding, parameterInfo.Group.AsRevitEnum());
            }
        }

        protected override void DisposeManaged()
        {
            if (isInitialized)
            {
                definitionGroup.Dispose();
                definitionFile.Dispose();

                var filename = application.SharedParametersFilename;
                application.SharedParametersFilename = sharedParametersFilename;

                try
                {
                    File.Delete(filename);
                }
                catch (Exception)
                {
                }
            }

            base.DisposeManaged();
        }

        private void EnsureInitialized()
        {
            if (!isInitialized)
            {
                Initialize();
            }
        }

        private void Initialize()
        {
            var tempFilename = System.IO.Path.GetTempFileName();
            WriteSharedParameterFile(tempFilename);

            sharedParametersFilename = application.SharedParametersFilename;

            application.SharedParametersFilename = tempFilename;
            definitionFile = application.OpenSharedParameterFile();
            definitionGroup = definitionFile.Groups["TemporaryDefinitionGroup"];

            isInitialized = true;
        }

        private void WriteSharedParameterFile(string fileName)
        {
            using (var sw = new StreamWriter(fileName, false))
            {
                sw.WriteLine("# This is a Revit shared parameter file.");
                sw.WriteLine("# Do not edit manually.");
                sw.WriteLine("*META\tVERSION\tMINVERSION");
                sw.WriteLine("META\t2\t1");
                sw.WriteLine("*GROUP\tID\tNAME");
                sw.WriteLine("GROUP\t1\tTemporaryDefinitionGroup");
                sw.WriteLine("*PARAM\tGUID\tNAME\tDATATYPE\tDATACATEGORY\tGROUP\tVISIBLE");

                foreach (var parameterInfo in parameterInfoService.GetParameters())
                {
                    sw.WriteLine("PARAM\t{0}\t{1}\t{2}\t\t1\t{3}", parameterInfo.Guid, parameterInfo.Name, parameterInfo.Type.AsString(), parameterInfo.IsVisible ? "1" : "0");
                }
            }
        }
    }
}
