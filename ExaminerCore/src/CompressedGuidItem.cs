/*
 * Keeps item text as Deflate-compressed UTF-16 bytes, and falls back to the plain base field when
 * compression does not shrink it. The getter inflates the bytes on every read. The setter
 * compresses on every assignment, so each access to Text on a question or answer costs a
 * compression round.
 */
using System.IO.Compression;
using System.Text;
using System.IO;

namespace Examiner
{
    [System.Serializable]
    public class CompressedGuidItem : GuidItem
    {
        private byte[] _compressedText;

        private int _textLength;

        public override string Text
        {
            get
            {
                if (_compressedText != null)
                {
                    MemoryStream compressedStream = new MemoryStream(_compressedText);
                    DeflateStream deflateStream = new DeflateStream(compressedStream, CompressionMode.Decompress);
                    // _textLength is the UTF-16 byte count, two bytes per char, so this buffer is
                    // exactly the size the setter compressed.
                    byte[] outArray = new byte[_textLength];
                    int readBytes = deflateStream.Read(outArray, 0, _textLength);
                    int read;
                    // Read may return fewer bytes than asked for, so reading continues until the
                    // full length has arrived or the stream ends.
                    while (readBytes < _textLength && (read = deflateStream.Read(outArray, readBytes, _textLength - readBytes)) > 0)
                    {
                        readBytes += read;
                    }
                    deflateStream.Close();
                    return Encoding.Unicode.GetString(outArray);
                }
                else
                {
                    return _text;
                }
            }
            set
            {
                MemoryStream compressedStream = new MemoryStream();
                DeflateStream deflateStream = new DeflateStream(compressedStream, CompressionMode.Compress);
                // Encoding.Unicode writes every char as one 2-byte UTF-16 unit, so this count
                // equals the length of the GetBytes array.
                _textLength = value.Length*2;
                deflateStream.Write(Encoding.Unicode.GetBytes(value), 0, _textLength);
                deflateStream.Close();
                _compressedText = compressedStream.ToArray();
                // Example: a two-character text is 4 bytes, and its Deflate output is longer than
                // that, so the plain string is kept and the getter returns _text.
                if (_compressedText.Length > _textLength)
                {
                    // bad idea this time
                    _text = value;
                    _compressedText = null;
                }
            }
        }

        public CompressedGuidItem()
            : base()
        {
        }

        public CompressedGuidItem(System.Guid guid)
            : base(guid)
        {
        }
    }
}
