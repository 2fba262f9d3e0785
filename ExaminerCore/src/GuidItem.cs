/*
 * Base of every stored item: a Guid identity, which is new unless one is given, and a Text that
 * ToString returns.
 */
namespace Examiner
{
    [System.Serializable]
    public class GuidItem
    {
        protected System.Guid _guid;

        protected string _text;

        public System.Guid Guid
        {
            get { return _guid; }
            set { _guid = value; }
        }

        /// <summary>
        /// Virtual so that CompressedGuidItem can store the text compressed. The Assign methods
        /// copy _text directly instead of going through this property.
        /// </summary>
        public virtual string Text
        {
            get { return _text; }
            set { _text = value; }
        }

        public GuidItem()
        {
            _guid = System.Guid.NewGuid();
        }

        public GuidItem(System.Guid guid)
        {
            _guid = guid;
        }

        public override string ToString()
        {
            return Text;
        }
    }
}
