using System;

namespace WebSocketSharp
{
    /// <summary>
    /// Represents the event data for the <see cref="WebSocket.OnClose"/> event.
    /// </summary>
    /// <remarks>
    /// Although the <see cref="WebSocket.OnClose"/> event delegate doesn't get
    /// the event data in any WebSocket connection, the event passes an instance of
    /// this class to the delegate registered by the user.
    /// </remarks>
    public class CloseEventArgs : EventArgs
    {
        #region Private Fields

        private bool           _clean;
        private PayloadData    _payloadData;

        #endregion

        #region Internal Constructors

        /// <summary>
        /// A close with no payload uses PayloadData.Empty, so Code and Reason read from an empty
        /// payload and never from null.
        /// </summary>
        internal CloseEventArgs ()
        {
            _payloadData = PayloadData.Empty;
        }

        internal CloseEventArgs (ushort code)
          : this (code, null)
        {
        }

        internal CloseEventArgs (CloseStatusCode code)
          : this ((ushort) code, null)
        {
        }

        /// <summary>
        /// Keeps the payload received from the peer as it is, so Code and Reason come from the
        /// frame.
        /// </summary>
        internal CloseEventArgs (PayloadData payloadData)
        {
            _payloadData = payloadData;
        }

        /// <summary>
        /// Builds the payload from a code and an optional reason; the code-only overloads pass null
        /// as the reason.
        /// </summary>
        internal CloseEventArgs (ushort code, string reason)
        {
            _payloadData = new PayloadData (code, reason);
        }

        internal CloseEventArgs (CloseStatusCode code, string reason)
          : this ((ushort) code, reason)
        {
        }

        #endregion

        #region Internal Properties

        internal PayloadData PayloadData {
            get {
                return _payloadData;
            }
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the status code for the WebSocket connection close.
        /// </summary>
        /// <value>
        ///   <para>
        ///   1000 indicates a normal close.
        ///   </para>
        ///   <para>
        ///   1005 indicates that no status code was actually present.
        ///   </para>
        /// </value>
        public ushort Code {
            get {
                return _payloadData.Code;
            }
        }

        /// <summary>
        /// Gets the reason for the WebSocket connection close.
        /// </summary>
        /// <value>
        /// A <see cref="string"/> that represents the reason for the close if any.
        /// </value>
        public string Reason {
            get {
                // Returns an empty string in place of null, so callers need no null check.
                return _payloadData.Reason ?? String.Empty;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the WebSocket connection has been closed cleanly.
        /// </summary>
        /// <value>
        /// <c>true</c> if the WebSocket connection has been closed cleanly; otherwise, <c>false</c>.
        /// </value>
        public bool WasClean {
            get {
                return _clean;
            }

            // Only library code sets WasClean, once the close handshake result is known.
            internal set {
                _clean = value;
            }
        }

        #endregion
    }
}
