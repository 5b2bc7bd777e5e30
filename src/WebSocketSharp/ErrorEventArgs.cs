using System;

namespace WebSocketSharp
{
    /// <summary>
    /// Represents the event data for the <see cref="WebSocket.OnError"/> event.
    /// </summary>
    /// <remarks>
    /// Although the <see cref="WebSocket.OnError"/> event delegate doesn't get
    /// the event data in any WebSocket connection, the event passes an instance of
    /// this class to the delegate registered by the user.
    /// </remarks>
    public class ErrorEventArgs : EventArgs
    {
        #region Private Fields

        private Exception _exception;
        private string    _message;

        #endregion

        #region Internal Constructors

        /// <summary>
        /// Exception stays null when the error came from a message alone.
        /// </summary>
        internal ErrorEventArgs (string message)
          : this (message, null)
        {
        }

        /// <summary>
        /// Either value may be null; they are stored as given without any check.
        /// </summary>
        internal ErrorEventArgs (string message, Exception exception)
        {
            _message = message;
            _exception = exception;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the exception that caused the error if any.
        /// </summary>
        /// <value>
        /// An <see cref="System.Exception"/> instance.
        /// </value>
        public Exception Exception {
            get {
                return _exception;
            }
        }

        /// <summary>
        /// Gets the error message.
        /// </summary>
        /// <value>
        /// A <see cref="string"/> that represents the error message.
        /// </value>
        public string Message {
            get {
                return _message;
            }
        }

        #endregion
    }
}
