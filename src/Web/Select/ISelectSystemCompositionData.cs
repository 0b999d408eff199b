/*
 * Exposes read-only text fields for a system's layered build-up. The layers are declared from
 * Wrapping1 through Lining1, Centre1, Centre2 and Lining2 to Wrapping2. They are followed by
 * framing descriptions and comments for side 1, centre and side 2, then six notes.
 */
namespace Fentedor.Revit.Web.Select {
    public interface ISelectSystemCompositionData {
        /// <summary>
        /// Each layer pairs a TypeN with the CommentsN of the same index; Wrapping layers declare
        /// only index 1, while Lining and Centre layers declare indices 1 and 2.
        /// </summary>
        string Wrapping1Type1 { get; }
        string Wrapping1Comments1 { get; }
        string Lining1Type1 { get; }
        string Lining1Comments1 { get; }
        string Lining1Type2 { get; }
        string Lining1Comments2 { get; }
        string Centre1Type1 { get; }
        string Centre1Comments1 { get; }
        string Centre1Type2 { get; }
        string Centre1Comments2 { get; }
        string Centre2Type1 { get; }
        string Centre2Comments1 { get; }
        string Centre2Type2 { get; }
        string Centre2Comments2 { get; }
        string Lining2Type1 { get; }
        string Lining2Comments1 { get; }
        string Lining2Type2 { get; }
        string Lining2Comments2 { get; }
        string Wrapping2Type1 { get; }
        string Wrapping2Comments1 { get; }
        string FramingDes1 { get; }
        string FramingComments1 { get; }
        string FramingDesCentre { get; }
        string FramingCommentsCentre { get; }
        string FramingDes2 { get; }
        string FramingComments2 { get; }
        string Note1 { get; }
        string Note2 { get; }
        string Note3 { get; }
        string Note4 { get; }
        string Note5 { get; }
        string Note6 { get; }
    }
}
