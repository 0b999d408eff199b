/*
 * Builds a small project in code and tests two paths. The first is the adapter, which turns a
 * document proxy into wall types carrying manufacturer, model, maximum height and their walls. The
 * second is the command, which hands such an adapter and Revit's main window handle to the height
 * check service. CreateProject, AddType and SetMaxHeights assemble the project, writing maximum
 * heights through the project's own parameter services inside one transaction. The command test
 * registers a service that only records its arguments.
 */
using System;
using System.Linq;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.StandIn.UI;
using Autodesk.Revit.UI;
using Autofac;
using Fentedor.Revit.Composition;
using Fentedor.Revit.DB;
using Fentedor.Revit.DB.Elements;
using Fentedor.Revit.DB.Services;
using Fentedor.Revit.SystemSelectors.Parameters;
using Fentedor.Revit.Tools;
using Fentedor.Revit.UI.Commands;
using Xunit;

namespace Fentedor.Revit.Tests
{
    /// <summary>
    /// The height check on a stand-in project. WallHeightCheckService cannot be loaded under Mono
    /// (it holds an IFactory of its WPF window), so the command is given a recording service.
    /// </summary>
    public class WallHeightCheckTests
    {
        /// <summary>
        /// One converter is shared by project building and assertions, so heights are written in
        /// metres and compared in metres.
        /// </summary>
        private static readonly UnitConversionService Units = new UnitConversionService();

        [Fact]
        public void ProxiesListTheWallsWithTheirTypesLevelsAndHeights()
        {
            using (var container = TestEnvironment.CreateBuilder().Build())
            {
                var document = CreateProject();
                // The adapter is given the DocumentProxy that the container's factory wraps around
                // the document, not the document itself.
                var adapter = new WallHeightCheckServiceAdapter(container.Resolve<IFactory<DocumentProxy, Document>>().Create(document));

                // ToDictionary keys the types by name and would throw on a duplicate name; the
                // asserted key order is the order in which the adapter returned the types.
                var types = adapter.GetWallTypes().ToDictionary(x => x.Name);
                Assert.Equal(new[] { "Fentedor FIW-101", "Obvivel Partition", "Other Partition" }, types.Keys);

                var fentedor = types["Fentedor FIW-101"];
                Assert.Equal("Fentedor", fentedor.Manufacturer);
                Assert.Equal("FIW-101", fentedor.Model);
                // MaxHeight reads back in metres, the 3.0 that SetMaxHeights stored through the
                // converter, compared to nine decimal places.
                Assert.Equal(3.0, fentedor.MaxHeight.Value, 9);

                var walls = fentedor.GetWalls();
                Assert.Equal(new[] { 1001L, 1002L }, walls.Select(x => x.Id));
                Assert.All(walls, x => Assert.Same(fentedor, x.Type));
                Assert.Equal(new[] { "Ground", "First" }, walls.Select(x => x.Level.Name));
                // Heights are rounded to nine places because converting metres to internal units
                // and back can leave floating-point residue. Wall 1001 was built 3.5 m tall on
                // Ground and wall 1002 was built 2.5 m tall on First.
                Assert.Equal(new[] { 3.5, 2.5 }, walls.Select(x => Math.Round(x.GetActualHeight(), 9)));

                // Wall 1004 was built 4.5 m tall with a base offset of 1, and its actual height
                // still reads 4.5, so the offset does not enter GetActualHeight here.
                var offset = types["Obvivel Partition"].GetWalls().Single(x => x.Id == 1004);
                Assert.Equal(4.5, offset.GetActualHeight(), 9);
                // A project built with withMaxHeights false never gets Max. Wall Height values,
                // and the adapter reports MaxHeight as null for its first type rather than zero.
                Assert.Null(new WallHeightCheckServiceAdapter(container.Resolve<IFactory<DocumentProxy, Document>>().Create(CreateProject(withMaxHeights: false))).GetWallTypes()[0].MaxHeight);
            }
        }

        [Fact]
        public void CommandChecksTheActiveDocumentOwnedByRevitsMainWindow()
        {
            var service = new RecordingWallHeightCheckService();
            var builder = TestEnvironment.CreateBuilder();
            // Autofac resolves the last registration made for a service, so this instance takes
            // precedence over any earlier IWallHeightCheckService registration when the command is
            // resolved.
            builder.RegisterInstance(service).As<IWallHeightCheckService>();

            using (var container = builder.Build())
            using (var scope = container.BeginLifetimeScope())
            {
                var application = new UIApplication(new Application());
                // The project must be the active document of the session before Execute, since the
                // command reads the document to check from the ExternalCommandData built on this
                // application.
                UISession.ActivateDocument(application, CreateProject());
                var message = "";

                var result = scope.Resolve<WallHeightCheckCommandImpl>().Execute(new ExternalCommandData(application), ref message, new ElementSet());

                Assert.Equal(Result.Succeeded, result);
                // OwnerWindowHandle starts at -1, so a match with the main window handle shows the
                // command passed that handle on.
                Assert.Equal(application.MainWindowHandle, service.OwnerWindowHandle);
                // Three types, as added in CreateProject, show the recorded adapter wraps this
                // project.
                Assert.Equal(3, service.Adapter.GetWallTypes().Count);
            }
        }

        /// <summary>
        /// Two levels; a Fentedor type (max 3 m), an Obvivel type (max 4 m) and another maker's type
        /// (max 1 m) with the Max. Wall Height shared parameter bound by the project's own service.
        /// </summary>
        private static Document CreateProject(bool withMaxHeights = true)
        {
            var builder = new Autodesk.Revit.StandIn.DocumentBuilder(new Application());
            var ground = builder.AddLevel("Ground", 0d);
            var first = builder.AddLevel("First", Units.MetresToRevitInternalUnits(3.0));
            var fentedor = AddType(builder, "Fentedor FIW-101", "Fentedor", "FIW-101");
            var obvivel = AddType(builder, "Obvivel Partition", "Obvivel Plasterboard", "OBV-1");
            var other = AddType(builder, "Other Partition", "Other", "X-1");
            builder.AddWall(fentedor, ground, Units.MetresToRevitInternalUnits(3.5), id: 1001);
            builder.AddWall(fentedor, first, Units.MetresToRevitInternalUnits(2.5), id: 1002);
            builder.AddWall(obvivel, ground, Units.MetresToRevitInternalUnits(4.0), id: 1003);
            // This is the only wall with a base offset (1, in internal units). The test reads its
            // actual height to see whether the offset changes the result.
            builder.AddWall(obvivel, first, Units.MetresToRevitInternalUnits(4.5), baseOffset: 1d, id: 1004);
            // The 9 m wall of the other maker's type is well above that type's 1 m maximum.
            builder.AddWall(other, ground, Units.MetresToRevitInternalUnits(9.0), id: 1005);

            if (withMaxHeights)
            {
                SetMaxHeights(builder.Document, (fentedor, 3.0), (obvivel, 4.0), (other, 1.0));
            }

            return builder.Document;
        }

        private static WallType AddType(Autodesk.Revit.StandIn.DocumentBuilder builder, string name, string manufacturer, string model)
        {
            // Every type gets the same single structural layer 0.4 wide, so the three types differ
            // only by name, manufacturer and model.
            var structure = CompoundStructure.CreateSimpleCompoundStructure(new[] { new CompoundStructureLayer { Function = MaterialFunctionAssignment.Structure, Width = 0.4 } });
            var type = builder.AddWallType(name, structure: structure);
            builder.SetParameter(type, BuiltInParameter.ALL_MODEL_MANUFACTURER, manufacturer);
            // SetParameter returns the type it was given, which becomes AddType's result.
            return builder.SetParameter(type, BuiltInParameter.ALL_MODEL_MODEL, model);
        }

        private static void SetMaxHeights(Document document, params (WallType Type, double Metres)[] heights)
        {
            var parameterInfoService = new ParameterInfoService();

            using (var parameterService = new ParameterService(document, parameterInfoService))
            using (var transaction = new Transaction(document))
            {
                transaction.Start("Max. Wall Height");
                // The shared parameter is bound once, to the category of the first listed type.
                // This relies on every listed type sharing that category, and heights must hold at
                // least one entry or indexing throws.
                parameterService.CreateParameterBinding(parameterInfoService.GetParameters().Single(x => x.Guid == ParameterIds.MaxWallHeight), heights[0].Type.Category);

                foreach (var (type, metres) in heights)
                {
                    // Values are set after the binding in the same transaction, looked up by the
                    // parameter's GUID and converted from metres to internal units.
                    type.GetParameter(ParameterIds.MaxWallHeight).Set(Units.MetresToRevitInternalUnits(metres));
                }

                transaction.Commit();
            }
        }

        private sealed class RecordingWallHeightCheckService : IWallHeightCheckService
        {
            public IWallHeightCheckServiceAdapter Adapter { get; private set; }

            /// <summary>
            /// -1 marks that CheckWallHeights has not been called yet.
            /// </summary>
            public IntPtr OwnerWindowHandle { get; private set; } = new IntPtr(-1);

            public void CheckWallHeights(IWallHeightCheckServiceAdapter adapter, IntPtr ownerWindowHandle)
            {
                this.Adapter = adapter;
                this.OwnerWindowHandle = ownerWindowHandle;
            }
        }
    }
}
