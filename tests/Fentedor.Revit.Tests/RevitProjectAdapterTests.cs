/*
 * Tests that the project adapter turns a system model fetched from the local server into a wall or
 * ceiling type. The type gets a compound structure whose layer widths in millimetres become feet,
 * materials found in the project or loaded for it, and built-in and shared parameters set from the
 * model. Adding the same model twice overwrites the type in place. A structure Revit rejects
 * throws InvalidStructureException, with the type, its new materials and its shared parameters all
 * rolled back. Each test builds its own container and project, and AssertWidths converts the
 * expected millimetres before comparing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.StandIn;
using Autofac;
using Fentedor.Revit.DB;
using Fentedor.Revit.SystemSelectors;
using Fentedor.Revit.SystemSelectors.Factories;
using Fentedor.Revit.SystemSelectors.Parameters;
using Fentedor.Revit.Web;
using Fentedor.Revit.Web.Data;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Fentedor.Revit.Tests
{
    /// <summary>
    /// The project adapter, made by its factory, adding systems served by the
    /// web services replacement to a stand-in project. Material families are really downloaded.
    /// Each layer costs the adapter's one-second delay.
    /// </summary>
    public class RevitProjectAdapterTests
    {
        /// <summary>
        /// Revit's internal length unit is the foot; for example 13 mm is 13 / 304.8 ≈ 0.04265 ft.
        /// </summary>
        private const double MillimetresPerFoot = 304.8;

        [Fact]
        public async Task AddsAWallTypeWithItsLayersMaterialsAndParameters()
        {
            using (var container = CreateContainer())
            {
                var application = new Application();
                var document = CreateProject(application);
                var model = await container.Resolve<IFentedorApiClient>().GetModelAsync("ISSW-0001", "FR-ISSW-92-01");

                // The adapter is disposed before the checks, so they see the document as it is
                // left once the adapter is gone.
                using (var adapter = container.Resolve<ISystemSelectorProjectAdapterFactory>().CreateProjectAdapter(document))
                {
                    await adapter.AddToProjectAsync(model, default);
                }

                var type = document.GetElementByName<WallType>(model.Name, StringComparison.Ordinal);
                var structure = type.GetCompoundStructure();
                var layers = structure.GetLayers();
                AssertWidths(new[] { 13d, 92d, 13d }, layers);
                Assert.Equal(new[] { "Fentedor Fireshield", "Fentedor Steel Stud", "Fentedor Fireshield" }, layers.Select(x => document.GetElement(x.MaterialId).Name));
                // The first layer uses, by id, the Fireshield material CreateProject already put
                // in the project rather than a new one of that name.
                Assert.Equal(document.GetElementByName<Material>("Fentedor Fireshield").Id, layers[0].MaterialId);
                Assert.Equal(MaterialFunctionAssignment.Structure, layers[1].Function);
                // The outer Fireshield layers are the single exterior and interior shell layers,
                // and the stud at index 1 carries the structural material.
                Assert.Equal(1, structure.GetNumberOfShellLayers(ShellLayerType.Exterior));
                Assert.Equal(1, structure.GetNumberOfShellLayers(ShellLayerType.Interior));
                Assert.Equal(1, structure.StructuralMaterialIndex);
                // No Family element is left in the project once the materials are in.
                Assert.Empty(document.Filter<Family>());

                Assert.Equal("Fentedor", type.GetParameterAsStringOrDefault(BuiltInParameter.ALL_MODEL_MANUFACTURER));
                Assert.Equal("FIW-101", type.GetParameterAsStringOrDefault(BuiltInParameter.ALL_MODEL_MODEL));
                Assert.Equal(model.Description, type.GetParameterAsStringOrDefault(BuiltInParameter.ALL_MODEL_DESCRIPTION));
                Assert.Equal("C1010155", type.GetParameterAsStringOrDefault(BuiltInParameter.UNIFORMAT_CODE));
                Assert.Equal("-/60/60", type.GetParameterAsStringOrDefault(BuiltInParameter.FIRE_RATING));
                // CreateProject gave the generic wall type the comment "Generic" and function 1;
                // the new type carries neither over, having no type comments and function 0.
                Assert.Null(type.GetParameterAsStringOrDefault(BuiltInParameter.ALL_MODEL_TYPE_COMMENTS));
                Assert.Equal(0, type.GetParameter(BuiltInParameter.FUNCTION_PARAM).AsInteger());

                Assert.Equal("-/60/60", type.GetParameter(ParameterIds.FireRating).AsString());
                Assert.Equal(model.AcousticRating, type.GetParameter(ParameterIds.AcousticRating).AsString());
                Assert.Equal("Northwind Studio", type.GetParameter(ParameterIds.CreatedBy).AsString());
                // 3600 mm is stored as 3600 / 304.8 ≈ 11.811 ft and compared to nine decimal
                // places.
                Assert.Equal(3600 / MillimetresPerFoot, type.GetParameter(ParameterIds.MaxWallHeight).AsDouble(), 9);
                // The application's shared parameters file setting reads empty after the adapter
                // has been disposed.
                Assert.Equal("", application.SharedParametersFilename);
            }
        }

        [Fact]
        public async Task AddsACeilingTypeAndOverwritesTheTypeOfTheSameName()
        {
            using (var container = CreateContainer())
            {
                var document = CreateProject(new Application());
                // Cast to the concrete type so that a layer's thickness can be changed between the
                // two adds.
                var model = (SystemModelData)await container.Resolve<IFentedorApiClient>().GetModelAsync("CUR-0001");

                using (var adapter = container.Resolve<ISystemSelectorProjectAdapterFactory>().CreateProjectAdapter(document))
                {
                    await adapter.AddToProjectAsync(model, default);
                    var added = document.GetElementByName<CeilingType>(model.Name, StringComparison.Ordinal).Id;

                    // Thickness is in millimetres, matching the 16 that AssertWidths expects for
                    // this layer below.
                    model.Layers[1].Thickness = 16;
                    await adapter.AddToProjectAsync(model, default);

                    // Same id after the second add: the type of that name is overwritten, not
                    // duplicated, and GetSystemTypeNames lists it.
                    Assert.Equal(added, document.Filter<CeilingType>().Single(x => x.Name == model.Name).Id);
                    Assert.Contains(model.Name, adapter.GetSystemTypeNames());
                }

                var type = document.GetElementByName<CeilingType>(model.Name, StringComparison.Ordinal);
                var structure = type.GetCompoundStructure();
                var layers = structure.GetLayers();
                AssertWidths(new[] { 28d, 16d }, layers);
                Assert.Equal(new[] { "Fentedor Furring Channel", "Fentedor Fireshield" }, layers.Select(x => document.GetElement(x.MaterialId).Name));
                Assert.Equal(0, structure.GetNumberOfShellLayers(ShellLayerType.Exterior));
                Assert.Equal(1, structure.GetNumberOfShellLayers(ShellLayerType.Interior));
                Assert.Equal(0, structure.StructuralMaterialIndex);
                // Two adds still leave a single Furring Channel material.
                Assert.Single(document.Filter<Material>(), x => x.Name == "Fentedor Furring Channel");

                Assert.Equal(model.Model, type.GetParameterAsStringOrDefault(BuiltInParameter.ALL_MODEL_MODEL));
                Assert.Equal(model.FireRating, type.GetParameter(ParameterIds.FireRating).AsString());
                // A ceiling type has no maximum wall height parameter, so this lookup returns
                // null.
                Assert.Null(type.GetParameter(ParameterIds.MaxWallHeight, false));
            }
        }

        [Fact]
        public async Task AnInvalidStructureThrowsAndRollsTheWholeTypeBack()
        {
            using (var container = CreateContainer())
            {
                var document = CreateProject(new Application());

                // The served wall model cut down to its stud layer, no longer marked core: the one
                // layer is then both exterior and interior shell.
                var json = JObject.Parse(File.ReadAllText(Path.Combine(TestEnvironment.DataFolder, "calculate", "models", "ISSW-0001.json")));
                json["Layers"] = new JArray(json["Layers"][1]);
                json["Layers"][0]["IsCore"] = false;
                // ToObject reads the edited JSON back into the model type the adapter takes.
                var model = json.ToObject<SystemModelData>();

                using (var adapter = container.Resolve<ISystemSelectorProjectAdapterFactory>().CreateProjectAdapter(document))
                {
                    var ex = await Assert.ThrowsAsync<InvalidStructureException>(() => adapter.AddToProjectAsync(model, default));
                    Assert.Equal(CompoundStructureError.ShellLayerOutOfRange, ex.ErrMap[-1]);

                    // Checks the rollback: no transaction is left open, and neither the wall type,
                    // its newly loaded stud material nor any shared parameter element remains.
                    Assert.False(StandInDocuments.IsTransactionOpen(document));
                    Assert.DoesNotContain(document.Filter<WallType>(), x => x.Name == model.Name);
                    Assert.DoesNotContain(document.Filter<Material>(), x => x.Name == "Fentedor Steel Stud");
                    Assert.Empty(document.Filter<SharedParameterElement>());

                    // The material the rolled-back type loaded is loaded again for the next system.
                    var valid = await container.Resolve<IFentedorApiClient>().GetModelAsync("ISSW-0001");
                    await adapter.AddToProjectAsync(valid, default);
                    var studLayer = document.GetElementByName<WallType>(valid.Name, StringComparison.Ordinal).GetCompoundStructure().GetLayers()[1];
                    // ?. gives null if the layer's material id names no element, so a stale id
                    // fails the assertion instead of throwing.
                    Assert.Equal("Fentedor Steel Stud", document.GetElement(studLayer.MaterialId)?.Name);
                }
            }
        }

        /// <summary>
        /// A new container per test; disposing it at the end of the test disposes the components it
        /// created.
        /// </summary>
        private static IContainer CreateContainer() => TestEnvironment.CreateBuilder().Build();

        /// <summary>
        /// A project with a basic wall type and a compound ceiling type to duplicate, and one of the
        /// catalogue's materials already in it.
        /// </summary>
        private static Document CreateProject(Application application)
        {
            var builder = new DocumentBuilder(application);
            // One structural layer 0.5 ft thick (152.4 mm), shared by both types.
            var structure = CompoundStructure.CreateSimpleCompoundStructure(new[] { new CompoundStructureLayer { Function = MaterialFunctionAssignment.Structure, Width = 0.5 } });
            var wallType = builder.AddWallType("Generic - 150mm", structure: structure);
            // A type comment and a function value that the added wall type must not inherit.
            builder.SetParameter(wallType, BuiltInParameter.ALL_MODEL_TYPE_COMMENTS, "Generic");
            builder.SetParameter(wallType, BuiltInParameter.FUNCTION_PARAM, 1);
            builder.AddCeilingType("Generic Ceiling", structure: structure);
            // Put here so the wall test can check that the adapter reuses it instead of adding
            // another.
            builder.AddMaterial("Fentedor Fireshield");
            return builder.Document;
        }

        private static void AssertWidths(double[] millimetres, IList<CompoundStructureLayer> layers)
        {
            // The counts are checked first, so the loop can index millimetres by layer without
            // running past its end.
            Assert.Equal(millimetres.Length, layers.Count);

            for (var i = 0; i < layers.Count; i++)
            {
                // For example 92 mm is expected as 92 / 304.8 ≈ 0.30184 ft, equal to nine decimal
                // places.
                Assert.Equal(millimetres[i] / MillimetresPerFoot, layers[i].Width, 9);
            }
        }
    }
}
