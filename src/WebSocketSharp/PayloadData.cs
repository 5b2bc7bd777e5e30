using System;
using System.Text;

namespace WebSocketSharp
{
    /// <summary>
    /// The bytes of a frame's payload; for a close frame, a status code and a reason.
    /// </summary>
    internal class PayloadData
    {
        #region Private Fields

        private byte[] _data;

        #endregion

        #region Public Fields

        /// <summary>
        /// A payload with no bytes.
        /// </summary>
        public static readonly PayloadData Empty = new PayloadData (new byte[0]);

        #endregion

        #region Internal Constructors

        /// <summary>
        /// Keeps the bytes as received.
        /// </summary>
        internal PayloadData (byte[] data)
        {
            _data = data;
        }

        /// <summary>
        /// The code big-endian, then the reason in UTF-8.
        /// </summary>
        internal PayloadData (ushort code, string reason)
        {
            var text = Encoding.UTF8.GetBytes (reason ?? String.Empty);
            _data = new byte[2 + text.Length];
            _data[0] = (byte) (code >> 8);
            _data[1] = (byte) code;
            text.CopyTo (_data, 2);
        }

        #endregion

        #region Internal Properties

        /// <summary>
        /// The first two bytes, big-endian; NoStatusReceived where there are fewer.
        /// </summary>
        internal ushort Code {
            get {
                return _data.Length < 2 ? (ushort) CloseStatusCode.NoStatusReceived : (ushort) ((_data[0] << 8) | _data[1]);
            }
        }

        /// <summary>
        /// The UTF-8 text after the code; null where there is none.
        /// </summary>
        internal string Reason {
            get {
                return _data.Length > 2 ? Encoding.UTF8.GetString (_data, 2, _data.Length - 2) : null;
            }
        }

        #endregion
    }
}
