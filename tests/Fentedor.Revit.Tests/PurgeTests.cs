/*
 * Tests that DocumentPurger deletes the elements of one class except the excluded ones and any the
 * document refuses to delete. Tests that the purge and export-materials commands, resolved from a
 * container scope, cut a material library family down to its materials, their pattern and asset
 * elements, and a set of fixed ids. CreateFamily and AddMaterial build the shared fixture,
 * deriving each material's dependents from the material's id, and Kept lists what must survive.
 * The export test also checks the one-family-per-material folder named after the saved family, and
 * that the parent family is open again afterwards.
 */
using System.IO;
using System.Linq;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.StandIn;
using Autodesk.Revit.StandIn.UI;
using Autodesk.Revit.UI;
using Autofac;
using Fentedor.Revit.DB;
using Fentedor.Revit.DB.Services;
using Fentedor.Revit.UI.Commands;
using Xunit;

namespace Fentedor.Revit.Tests
{
    /// <summary>
    /// The purger and the two family-document commands built on it, resolved in a lifetime scope
    /// of their own as App.Execute resolves them, from TestEnvironment's container.
    /// </summary>
    public class PurgeTests
    {
        /// <summary>
        /// What the commands keep of <see cref="CreateFamily"/>: the material with its pattern and
        /// assets, and the fixture's elements that have one of the commands' fixed ids.
        /// </summary>
        private static readonly long[] Kept = { 14, 365, 373, 500, 600, 700, 800, 2059, 2241 };

        /// <summary>
        /// Fill patterns 10 to 13, with 10 excluded and 11 undeletable: 12 and 13 are deleted and
        /// 11 is reported. Line pattern 20 survives because only FillPatternElement is purged,
        /// leaving 10, 11 and 20.
        /// </summary>
        [Fact]
        public void PurgerDeletesTheElementsOfATypeButTheExcludedAndReportsTheUndeletable()
        {
            var builder = new DocumentBuilder(new Application());
            new long[] { 10, 11, 12, 13 }.ToList().ForEach(x => builder.AddElement<FillPatternElement>("Pattern " + x, x));
            builder.AddElement<LinePatternElement>("Dash", 20);
            builder.SetUndeletable(11);
            var document = builder.Document;

            var result = new DocumentPurger(TestEnvironment.Logger).Purge<FillPatternElement>(document, new[] { new ElementId(10) });

            Assert.Equal(new[] { 12L, 13L }, result.PurgedElementIds.Select(x => x.Value));
            Assert.Equal(new[] { 11L }, result.UnpurgedElementIds.Select(x => x.Value));
            Assert.Equal(new[] { 10L, 11L, 20L }, document.FilterIds<Element>().Select(x => x.Value));
            // Neither a transaction nor a transaction group may remain open on the document after
            // the purge, even with an undeletable element in it.
            Assert.False(StandInDocuments.IsTransactionOpen(document) || StandInDocuments.IsTransactionGroupOpen(document));
        }

        [Fact]
        public void PurgeCommandKeepsTheMaterialsTheirDependentsAndTheFixedIds()
        {
            var application = new UIApplication(new Application());
            var document = CreateFamily(application.Application).Document;
            // Made the active document so that application.ActiveUIDocument, which the command
            // reaches through ExternalCommandData, refers to this family.
            UISession.ActivateDocument(application, document);

            Assert.Equal(Result.Succeeded, Execute<PurgeCommandImpl>(application));

            // Brick at 500 gives dependents 600, 700 and 800, and the unused 601, 602, 701, 801
            // and 901 to 904 must be gone. Assert.Equal compares element by element, so the ids
            // must come back in Kept's ascending order.
            Assert.Equal(Kept, document.FilterIds<Element>().Select(x => x.Value));
        }

        [Fact]
        public void ExportMaterialsWritesOneFamilyPerMaterialBesideTheFamilyAndReopensIt()
        {
            var folder = TestEnvironment.NewFolder();
            var path = Path.Combine(folder, "Library.rfa");
            var application = new UIApplication(new Application());
            var builder = CreateFamily(application.Application);
            AddMaterial(builder, "Glass", 510);
            AddMaterial(builder, "Steel", 520);
            // Saved first so the family has a PathName; the export folder is that path without its
            // extension, here folder/Library beside Library.rfa.
            builder.Document.SaveAs(path);
            UISession.ActivateDocument(application, builder.Document);
            var exported = Path.Combine(folder, "Library");
            Directory.CreateDirectory(exported);
            // A file already at Glass.rfa must keep its text: the command still writes Brick and
            // Steel beside it but leaves this one as it is.
            File.WriteAllText(Path.Combine(exported, "Glass.rfa"), "exported before");

            Assert.Equal(Result.Succeeded, Execute<ExportMaterialsCommandImpl>(application));

            Assert.Equal(new[] { "Brick.rfa", "Glass.rfa", "Steel.rfa" }, Directory.GetFiles(exported).Select(Path.GetFileName).OrderBy(x => x));
            Assert.Equal("exported before", File.ReadAllText(Path.Combine(exported, "Glass.rfa")));

            var brick = application.Application.OpenDocumentFile(Path.Combine(exported, "Brick.rfa"));
            Assert.True(brick.IsFamilyDocument);
            // Brick's export holds exactly what purging the whole family keeps, so Glass and Steel
            // and their 610 to 820 dependents are gone from it.
            Assert.Equal(Kept, brick.FilterIds<Element>().Select(x => x.Value));
            var steel = application.Application.OpenDocumentFile(Path.Combine(exported, "Steel.rfa"));
            Assert.Equal(new[] { "Steel" }, steel.Filter<Material>().Select(x => x.Name));

            // After the export the active document is again the saved family at path with all
            // three materials, so the per-material purges left the parent's contents as they were.
            var parent = application.ActiveUIDocument.Document;
            Assert.Equal(path, parent.PathName);
            Assert.Equal(new[] { "Brick", "Glass", "Steel" }, parent.Filter<Material>().Select(x => x.Name));
        }

        /// <summary>
        /// Builds a new container and scope for each run, so no instance is shared between commands
        /// or tests. The message starts empty and is passed by ref for the command to set, and the
        /// element set is empty.
        /// </summary>
        private static Result Execute<TCommandImpl>(UIApplication application)
            where TCommandImpl : IExternalCommandImpl
        {
            using (var container = TestEnvironment.CreateBuilder().Build())
            using (var scope = container.BeginLifetimeScope())
            {
                var message = "";
                return scope.Resolve<TCommandImpl>().Execute(new ExternalCommandData(application), ref message, new ElementSet());
            }
        }

        /// <summary>
        /// A material library family: the material Brick with a pattern and assets, one element of
        /// each purged class that nothing keeps, and one with a fixed id of each.
        /// </summary>
        private static DocumentBuilder CreateFamily(Application application)
        {
            var builder = new DocumentBuilder(application, "Library", isFamilyDocument: true);
            AddMaterial(builder, "Brick", 500);
            // Ids 601 to 904 are unused and must be purged; 365, 2241, 14, 373 and 2059 appear in
            // Kept and must stay although no material refers to them.
            builder.AddElement<FillPatternElement>("Unused Pattern", 601);
            builder.AddElement<LinePatternElement>("Unused Line", 602);
            builder.AddElement<PropertySetElement>("Unused Asset", 701);
            builder.AddElement<AppearanceAssetElement>("Unused Appearance", 801);
            builder.AddElement<DimensionType>("Linear", 365);
            builder.AddElement<DimensionType>("Unused Linear", 901);
            builder.AddElement<TextNoteType>("Text", 2241);
            builder.AddElement<TextNoteType>("Unused Text", 902);
            builder.AddElement<LineAndTextAttrSymbol>("Tag", 14);
            builder.AddElement<LineAndTextAttrSymbol>("Unused Tag", 903);
            builder.AddElement<ElementType>("Family Type", 373);
            builder.AddElement<ElementType>("Unused Type", 904);
            builder.AddElement<AppearanceAssetElement>("Generic", 2059);
            return builder;
        }

        private static void AddMaterial(DocumentBuilder builder, string name, long id)
        {
            var material = builder.AddMaterial(name, id);
            // Each dependent's id is the material id plus 100, 200 or 300 (Glass at 510 gives 610,
            // 710 and 810), so material ids must be chosen so that these never meet an id already
            // in the family.
            builder.SetReference(material, nameof(material.SurfaceForegroundPatternId), builder.AddElement<FillPatternElement>(name + " Pattern", id + 100).Id);
            builder.SetReference(material, nameof(material.StructuralAssetId), builder.AddElement<PropertySetElement>(name + " Structure", id + 200).Id);
            builder.SetReference(material, nameof(material.AppearanceAssetId), builder.AddElement<AppearanceAssetElement>(name + " Appearance", id + 300).Id);
        }
    }
}
