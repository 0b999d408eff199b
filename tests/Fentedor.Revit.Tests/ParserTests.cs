/*
 * Checks the text parsers that read system descriptions into model values, and the mapping of
 * field metadata filter codes onto comparison types. Each parser is tried on the forms it accepts
 * and on text it must refuse with a ParsingException. Several of them are also tried on "NA",
 * which they return as null.
 */
using System;
using Fentedor.Revit.SystemSelectors.Data;
using Fentedor.Revit.SystemSelectors.Model;
using Fentedor.Revit.SystemSelectors.Parsers;
using Fentedor.Revit.Web.Data;
using Xunit;

namespace Fentedor.Revit.Tests
{
    public class ParserTests
    {
        [Fact]
        public void LayerParserReadsQuantityThicknessMaterialAndDoubleForm()
        {
            var parser = new FentedorSystemLayerParser();

            // In the quantity x thickness form, the count comes first and the thickness must carry
            // an attached mm.
            var layer = parser.Parse("2 x 13mm Fireshield");
            Assert.Equal(2, layer.Quantity);
            Assert.Equal(13, layer.Thickness);
            Assert.Equal("Fireshield", layer.Material);

            // The double form reads the word after Double as the material, then the air gap in
            // millimetres and the insulation word.
            var cavity = parser.Parse("Double Stud with 20mm air gap and Glasswool insulation");
            Assert.True(cavity.IsDouble);
            Assert.Equal("Stud", cavity.Material);
            Assert.Equal(20, cavity.AirGap);
            Assert.Equal("Glasswool", cavity.Insulation);

            // "NA" yields null rather than an error.
            Assert.Null(parser.Parse("NA"));
        }

        [Fact]
        public void LayerParserRefusesAThicknessWithoutMillimetres()
        {
            // A space between the number and mm is refused, and the exception message repeats the
            // input text.
            var ex = Assert.Throws<ParsingException>(() => new FentedorSystemLayerParser().Parse("13 mm Board"));
            Assert.Contains("13 mm Board", ex.Message);
        }

        [Fact]
        public void FireResistanceLevelParserReadsDashesAsZeroAndRefusesOtherText()
        {
            var parser = new FireResistanceLevelParser();

            // The parts are read in the order structural adequacy, integrity, insulation, and a
            // dash stands for 0.
            var level = parser.Parse("FRL -/60/90");
            Assert.Equal(0, level.StructuralAdequacy);
            Assert.Equal(60, level.Integrity);
            Assert.Equal(90, level.Insulation);
            Assert.Null(parser.Parse("NA"));
            Assert.Throws<ParsingException>(() => parser.Parse("sixty"));
        }

        [Fact]
        public void MasonryLevelAndStudParsersReadTheirFormsAndRefuseOthers()
        {
            var masonry = new MasonryFireResistanceLevelParser(new FireResistanceLevelParser());
            Assert.Equal(90, masonry.Parse("Masonry FRL +(90/90/90)").FireResistanceLevel.Integrity);
            // A masonry label with no bracketed level still parses, with HasFireResistanceLevel
            // set to false.
            Assert.False(masonry.Parse("Masonry FRL").HasFireResistanceLevel);
            Assert.Throws<ParsingException>(() => masonry.Parse("Brick"));

            var stud = new StudSpecParser().Parse("92mm x 0.75mm Steel Stud");
            Assert.Equal(92, stud.Width);
            // The stud type keeps every word after the sizes, here two words.
            Assert.Equal(0.75, stud.BMT);
            Assert.Equal("Steel Stud", stud.Type);
            // A width given in inches is refused.
            Assert.Throws<ParsingException>(() => new StudSpecParser().Parse("92in x 0.75mm Steel Stud"));
        }

        [Fact]
        public void FieldMetaDataMapsTheFilterCodesAndRefusesAnUnknownOne()
        {
            var transformer = new FieldMetaDataTransformer();
            FilterComparisonType? Map(string code) => transformer.Transform(new FieldMetaData { Filter = code }).FilterComparisonType;

            Assert.Null(Map("NA"));
            Assert.Equal(FilterComparisonType.Equals, Map("EQ"));
            Assert.Equal(FilterComparisonType.LessThanOrEqualTo, Map("LE"));
            Assert.Equal(FilterComparisonType.GreaterThanOrEqualTo, Map("GE"));
            // Codes are matched case-sensitively, and an unknown code throws
            // ArgumentOutOfRangeException instead of mapping to null.
            Assert.Throws<ArgumentOutOfRangeException>(() => Map("le"));
        }
    }
}
