using Fentedor.Revit.SystemSelectors.Parsers;
using Xunit;

namespace Fentedor.Revit.Tests
{
    public class ParserTests
    {
        [Fact]
        public void LayerParserReadsQuantityThicknessMaterialAndDoubleForm()
        {
            var parser = new FentedorSystemLayerParser();

            var layer = parser.Parse("2 x 13mm Fireshield");
            Assert.Equal(2, layer.Quantity);
            Assert.Equal(13, layer.Thickness);
            Assert.Equal("Fireshield", layer.Material);

            var cavity = parser.Parse("Double Stud with 20mm air gap and Glasswool insulation");
            Assert.True(cavity.IsDouble);
            Assert.Equal("Stud", cavity.Material);
            Assert.Equal(20, cavity.AirGap);
            Assert.Equal("Glasswool", cavity.Insulation);

            Assert.Null(parser.Parse("NA"));
        }

        [Fact]
        public void LayerParserRefusesAThicknessWithoutMillimetres()
        {
            var ex = Assert.Throws<ParsingException>(() => new FentedorSystemLayerParser().Parse("13 mm Board"));
            Assert.Contains("13 mm Board", ex.Message);
        }

        [Fact]
        public void FireResistanceLevelParserReadsDashesAsZeroAndRefusesOtherText()
        {
            var parser = new FireResistanceLevelParser();

            var level = parser.Parse("FRL -/60/90");
            Assert.Equal(0, level.StructuralAdequacy);
            Assert.Equal(60, level.Integrity);
            Assert.Equal(90, level.Insulation);
            Assert.Null(parser.Parse("NA"));
            Assert.Throws<ParsingException>(() => parser.Parse("sixty"));
        }
    }
}
