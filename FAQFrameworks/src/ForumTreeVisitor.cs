/*
 * Adapts a Forum tree visitor to IDataElement: navigation passes straight through, GetValue wraps
 * the current Forum in an ObjectDataElement, and MoveTo unwraps it again.
 */
using DTOFrameworks;

namespace FAQFrameworks {
    public class ForumTreeVisitor : ITreeVisitor<IDataElement> {

        private ITreeVisitor<Forum> visitor;

        /// <summary>
        /// Use this rather than new, which leaves the inner visitor null.
        /// </summary>
        public static ForumTreeVisitor Create() {
            var ftd = new ForumTreeVisitor();
            ftd.visitor = ForumDataTableVisitor.CreateVisitor();
            return ftd;
        }

        public bool MoveUp() {
            return this.visitor.MoveUp();
        }

        public bool MoveNext() {
            return visitor.MoveNext();
        }

        public bool MoveFirstChild() {
            return visitor.MoveFirstChild();
        }

        public IDataElement GetValue() {
            return new ObjectDataElement(this.visitor.GetValue());
        }

        public bool MoveTo(IDataElement t) {
            // The element's Value must be a Forum, or the cast throws.
            return visitor.MoveTo((Forum)t.Value);
        }
    }
}
