/*
 * Wraps a TElSecureClient engine so that a socket can act as the client end of an SSL/TLS channel.
 * Init creates the engine and attaches handlers to its events. Protocol work runs through the base
 * class hooks: Open, DataAvailable and SendData call into the engine. The engine calls back
 * through OnSend, OnReceive and OnData to move raw and decrypted bytes, and its certificate, key
 * and negotiation events are raised again as this class's public events with this socket as
 * sender. Two loops drive the handshake on a blocking transport: IntOpenSSLSession for the first
 * handshake and RenegotiateCiphers(bool) for renegotiation. Both poll the transport, feed the
 * engine, and stop on success, close, error or handshakeTimeout. The errorOccured,
 * ciphersRenegotiated and closeReason fields carry results from the engine callbacks back to these
 * loops and to callers.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.ComponentModel;
using System.Drawing;

using SBUtils;
using SBX509;
using SBSSLCommon;
using SBClient;
using SBCustomCertStorage;

namespace SecureBlackbox.SSLSocket.Client
{
	/// <summary>
	/// ElClientSSLSocket provides a secure client socket.
	/// </summary>
	/// <remarks>
	/// ElClientSSLSocket provides a socket-based, TCP/IP SSL connection to an SSL server.
	/// Can be used with both blocking and non-blocking sockets.
	/// In case of using blocking socket, no special measures need to be taken before
	/// transmitting data. Just create an <see cref="ElClientSSLSocket"/> and connect it - it will enable the data
	/// to be transmitted to an SSL server.
	/// With a non-blocking socket, the <see cref="BeginConnect"/> method is asynchronous,
	/// which means that your program should be prepared to receive some events
	/// between the time when the <see cref="ElClientSSLSocket"/> is connected and data is transmitted.
	/// This means that a certificate can be requested from the client, and this should
	/// be sent before any data transmission.
	/// For flexibility, we expose a set of important events along with the
	/// common socket's event set, such as <see cref="ElClientSSLSocket.OnCertificateNeeded"/> and
	/// <see cref="ElClientSSLSocket.OnCertificateValidate"/>.
	/// </remarks>
	[ToolboxBitmap(typeof(ElClientSSLSocket), "SecureBlackbox.SSLSocket.Client.ElClientSSLSocket.bmp")]
	[ToolboxItem(true)]
	public class ElClientSSLSocket : ElSSLSocket
	{
		/// <summary>
		/// The protocol engine behind every property, event and data call of this socket. It is
		/// created in Init, so members that use it directly assume Init has already run.
		/// </summary>
		protected TElSecureClient sbClient;
		/// <summary>
		/// Set by OnSecureClientError and cleared by Reset and Init. It ends the handshake wait
		/// loops and is what SSLErrorOccured reports to the base class.
		/// </summary>
		private bool errorOccured;
		/// <summary>
		/// Set by OnSecureClientCiphersNegotiated. RenegotiateCiphers(bool) clears it before
		/// starting and waits for it to become true. The initial handshake raises the same event,
		/// so it also becomes true then.
		/// </summary>
		private bool ciphersRenegotiated;
		/// <summary>
		/// Holds the reason given by the engine's close event. Until that event arrives it keeps
		/// sbcrInternalError, and Reset restores this default for the next connection.
		/// </summary>
		private TSBCloseReason closeReason = TSBCloseReason.sbcrInternalError;

		/// <summary>
		/// Creates a new instance of the <see cref="ElClientSSLSocket"/> class.
		/// </summary>
		public ElClientSSLSocket()
			: base()
		{
		}

		/// <summary>
		/// Creates a new instance of the <see cref="ElClientSSLSocket"/> class
		/// based on an existing <see cref="Socket"/>.
		/// </summary>
		/// <remarks>
		/// The socket that was passed in will be used as the underlying transport. This
		/// allows some fine-tuning of the socket properties as well as wrapping up
		/// some tricky socket transports, such as TSocks-enabled sockets.
		/// </remarks>
		public ElClientSSLSocket(Socket s)
			: base()
		{
			// Uses the supplied socket as the transport in place of one the base class would
			// create.
			this.Socket = s;
		}

		/// <summary>
		/// Passes a certificate validity and reason pair to the engine's own validation, which may
		/// change both through the ref parameters.
		/// </summary>
		public void InternalValidate(ref TSBCertificateValidity Validity, ref int Reason)
		{
			// Both arguments are ref, so any change the engine makes reaches the caller.
			sbClient.InternalValidate(ref Validity, ref Reason);
		}

		/// <summary>Releases all memory and resources used by the object.</summary>
		/// <param name="Disposing"></param>
		protected override void Dispose(bool Disposing)
		{
			// fDisposed makes a second Dispose call do nothing, so the engine is never closed or
			// disposed twice by this class.
			if (!fDisposed)
			{
				if (Disposing)
				{
					// The silent close runs before the engine is disposed, because Close works
					// through sbClient.
					this.Close(true);
					sbClient.Dispose();
				}
				// The flag is set on both the explicit and the finalizer path. On the finalizer
				// path only the flag changes and the engine is left alone.
				fDisposed = true;
			}

			// The base class runs its own cleanup every time, even when this class had already
			// been disposed.
			base.Dispose(Disposing);
		}

		/// <summary>Destructor.</summary>
		~ElClientSSLSocket()
		{
			// The false argument skips closing and disposing the engine, so the finalizer does not
			// touch other managed objects.
			this.Dispose(false);
			GC.SuppressFinalize(this);
		}


		/// <summary>
		/// Starts a second handshake process.
		/// </summary>
		/// <remarks>
		/// Use this method to force a re-negotiation of connection
		/// parameters/encryption keys. It can be useful if there
		/// is suspicion that the current channel keys have been
		/// compromised and/or connection identity has to be changed
		/// (by specifying a different client certificate for example).
		/// </remarks>
		public void RenegotiateCiphers()
		{
			// Starts the second handshake and returns at once. Completion is signalled later
			// through OnCiphersNegotiated.
			sbClient.RenegotiateCiphers();
		}


		/// <summary>
		/// Starts a second handshake process.
		/// </summary>
		/// <remarks>
		/// Use this method to force a re-negotiation of connection parameters/encryption
		/// keys. It can be useful if there is suspicion that the current channel keys have
		/// been compromised and/or connection identity has to be changed (by specifying
		/// a different client certificate for example).
		/// </remarks>
		/// <param name="blocking">Specifies if the operation should be blocking.</param>
		public void RenegotiateCiphers(bool blocking)
		{
			// Cleared first so that only a negotiation finished after this call can end the wait
			// below.
			ciphersRenegotiated = false;
			sbClient.RenegotiateCiphers();
			if (blocking)
			{
				// A blocking transport is pumped here until the engine finishes. A non-blocking
				// one gets an asynchronous receive instead and returns without waiting.
				if (transport.Blocking)
				{
					int StartTime = Environment.TickCount;
					while (!ciphersRenegotiated && !closed && !errorOccured)
					{
						// Poll waits up to 1,000,000 microseconds, which is one second, for
						// readable data. Each pass of the loop therefore takes about a second at
						// most before the timeout check below.
						if (transport.Poll(1000000, SelectMode.SelectRead))
						{
							// Feeds the waiting bytes to the engine. The handshake messages it
							// processes here may set ciphersRenegotiated, closed or errorOccured
							// and so end the loop.
							this.DataAvailable();
						}
						// handshakeTimeout is in milliseconds and 0 disables it. For example, with
						// 5000 the socket is closed silently once more than 5000 ms have passed
						// since StartTime. The loop then ends when closed is set.
						if (handshakeTimeout != 0 && Environment.TickCount - StartTime > handshakeTimeout)
							this.Close(true);
						// Yields the rest of the time slice to other threads between polls.
						System.Threading.Thread.Sleep(0);
					}

					// Close, error and timeout all land here. Each leaves ciphersRenegotiated
					// false, so the caller gets an exception in every case.
					if (!ciphersRenegotiated)
						throw new Exception("SSL handshake failure");
				}
				else
				{
					// With a non-blocking transport, the renegotiation messages are handled by the
					// asynchronous receive path.
					this.BeginReceive();
				}
			}
		}

		/// <summary>
		/// Gets or sets the storage for the certificates.
		/// </summary>
		/// <remarks>
		/// Used to specify the storage where the client looks for CA certificates.
		/// </remarks>
		public TElCustomCertStorage CertStorage
		{
			get
			{
				// The engine looks in this storage for CA certificates when it checks the server
				// chain.
				return sbClient.CertStorage;
			}
			set
			{
				sbClient.CertStorage = value;
			}
		}

		/// <summary>
		/// Gets a cipher suite chosen for the established SSL channel.
		/// </summary>
		/// <remarks>
		/// Use the <see cref="ElClientSSLSocket.get_CipherSuites"/> and <see cref="ElClientSSLSocket.set_CipherSuites"/> methods to specify cipher
		/// suites enabled by your application. After an SSL channel has been established, this property
		/// returns the cipher suite effectively chosen for this channel.
		/// </remarks>
		public override short CipherSuite
		{
			get
			{

				// Read straight from the engine. It only names a negotiated suite after the
				// handshake has finished.
				return sbClient.CipherSuite;
			}
		}

		/// <summary>
		/// Gets whether the cipher suite with the given code is enabled.
		/// </summary>
		/// <remarks>
		/// Use the cipher suite constants to index the array.
		/// </remarks>
		public override bool get_CipherSuites(short Index)
		{
			// Index is a cipher suite code, not a position in a list.
			return sbClient.get_CipherSuites(Index);
		}

		/// <summary>
		/// Enables or disables the cipher suite with the given code.
		/// </summary>
		/// <remarks>
		/// Use the cipher suite constants to index the array. Use this method to disable
		/// suites that your application does not want to use.
		/// </remarks>
		public override void set_CipherSuites(short Index, bool Value)
		{
			// Changes take effect in the next handshake the engine starts.
			sbClient.set_CipherSuites(Index, Value);
		}

		/// <summary>
		/// Gets the priority of the cipher suite with the given code.
		/// </summary>
		/// <remarks>
		/// This allows one to denote cipher suite priorities in the case where
		/// more than one cipher suite is supported.
		/// If the cipher suite is not enabled, the value has no meaning.
		/// </remarks>
		public override int GetCipherSuitePriority(short Index)
		{
			// Maps the priority accessors of this class onto the engine's
			// get_CipherSuitePriorities.
			return sbClient.get_CipherSuitePriorities(Index);
		}

		/// <summary>
		/// Sets the priority of the cipher suite with the given code.
		/// </summary>
		/// <remarks>
		/// This allows one to denote cipher suite priorities in the case where
		/// more than one cipher suite is supported.
		/// If the cipher suite is not enabled, the value has no meaning.
		/// </remarks>
		public override void SetCipherSuitePriority(short Index, int Value)
		{
			// The engine compares these values between suites that are enabled on both sides.
			sbClient.set_CipherSuitePriorities(Index, Value);
		}

		/// <summary>
		/// Gets the total number of bytes sent over the channel.
		/// </summary>
		/// <remarks>
		/// This property calculates the number of bytes sent over the socket.
		/// </remarks>
		public override long TotalBytesSent
		{
			get
			{
				// Counts the bytes the engine has sent over the channel.
				return sbClient.TotalBytesSent;
			}
			// The setter ignores its value, so the count always comes from the engine.
			set
			{
			}
		}

		/// <summary>
		/// Gets the total number of bytes received over the channel.
		/// </summary>
		/// <remarks>
		/// This property calculates the number of bytes received over the socket.
		/// </remarks>
		public override long TotalBytesReceived
		{
			get
			{

				// Counts the bytes the engine has received over the channel.
				return sbClient.TotalBytesReceived;
			}
			// The setter ignores its value, in the same way as TotalBytesSent.
			set
			{
			}
		}

		/// <summary>
		/// Gets or sets various protocol options.
		/// </summary>
		/// <remarks>
		/// This property allows one to set some options that affect protocol operation.
		/// </remarks>
		public override short Options
		{
			get
			{

				// Read straight from the engine.
				return sbClient.Options;
			}
			set
			{
				// Set on the engine, so new options apply to its next handshake.
				sbClient.Options = value;
			}
		}

		/// <summary>
		/// Gets the compression algorithm chosen for the established SSL channel.
		/// </summary>
		/// <remarks>
		/// A compression algorithm is chosen by matching all algorithms enabled
		/// by the client with all algorithms supported by the server.
		/// </remarks>
		public override short CompressionAlgorithm
		{
			get
			{
				// Only meaningful after the handshake, once the two sides have agreed on an
				// algorithm.
				return sbClient.CompressionAlgorithm;
			}
		}

		/// <summary>
		/// Gets an array of supported compression algorithms.
		/// </summary>
		/// <remarks>
		/// Use the following constants to index the array:
		/// caNull, caDeflate.
		/// </remarks>
		public override bool get_CompressionAlgorithms(short Index)
		{
			// Index is one of the compression algorithm constants named in the summary.
			return sbClient.get_CompressionAlgorithms(Index);
		}


		/// <summary>
		/// Sets an array of supported compression algorithms.
		/// </summary>
		/// <remarks>
		/// Use this method to deny or permit the use of different compression algorithms.
		/// Use the following constants to index the array:
		/// caNull, caDeflate.
		/// </remarks>
		public override void set_CompressionAlgorithms(short Index, bool Value)
		{
			// Like the cipher suite switches, this changes only the engine's offer for later
			// handshakes.
			sbClient.set_CompressionAlgorithms(Index, Value);
		}


		/// <summary>
		/// Gets the protocol version currently in use.
		/// </summary>
		/// <remarks>
		/// The property's value will not be valid until after the connection to an SSL
		/// peer has been completed.
		/// </remarks>
		public override short CurrentVersion
		{
			get
			{

				// Holds the version the engine negotiated. It is not valid before the handshake
				// completes.
				return sbClient.CurrentVersion;
			}
		}

		/// <summary>
		/// Gets or sets the protocol versions supported by the socket.
		/// </summary>
		/// <remarks>
		/// This property indicates the protocol versions supported by the
		/// client object.
		/// </remarks>
		public override short Versions
		{
			get
			{
				// Read from the engine. Init sets the initial value before any connection is made.
				return sbClient.Versions;
			}
			set
			{
				// Assigned directly to the engine.
				sbClient.Versions = value;
			}
		}

		/// <summary>
		/// Enables or disables the SSL capabilities for the socket.
		/// </summary>
		/// <remarks>
		/// When this property is True, the socket will start out
		/// with the SSL handshake before exchanging the data. When False, the
		/// socket will behave like a regular socket.
		/// </remarks>
		public override bool SSLEnabled
		{
			get
			{

				return sbClient.Enabled;
			}
			set
			{
				// Assigning the current value does nothing, so no handshake is restarted by
				// accident.
				if (sbClient.Enabled != value)
				{
					// Enabling SSL on a connection that is already up starts a handshake over the
					// existing transport. Every other change only flips the engine flag.
					if (value && transport.Connected)
					{
						// fIgnoreClose is raised only while the engine closes silently, and the
						// finally block clears it even if Close throws.
						fIgnoreClose = true;
						try
						{
							sbClient.Close(true);
						}
						finally
						{
							fIgnoreClose = false;
						}
						// opened and closed are reset after the engine is enabled, so the new
						// handshake starts from a clean state before Open is called.
						sbClient.Enabled = true;
						opened = false;
						closed = false;
						this.Open();
						if (fBlocking)
						{
							// The blocking wait feeds the engine until the handshake opens or the
							// connection closes. Unlike IntOpenSSLSession, it has no timeout or
							// errorOccured check and polls nothing.
							while (!opened && !closed)
							{
								this.DataAvailable();
							}
						}
						else
						{
							// A non-blocking socket returns at once and finishes the handshake
							// through the asynchronous receive path.
							this.BeginReceive();
						}
					}
					else
					{
						// Disabling SSL, or enabling it while there is no connection, only flips
						// the engine flag. The handshake then happens at the next Open.
						sbClient.Enabled = value;
					}
				}
			}
		}



		/// <summary>
		/// Gets the reason for a connection to break off.
		/// </summary>
		/// <remarks>
		/// This property returns the reason for the SSL channel to shut down.
		/// It can only be read after the connection has been closed.
		/// </remarks>
		public TSBCloseReason CloseReason
		{
			get
			{
				// Before the socket is closed there is no reason to report, so reading the
				// property at that time throws.
				if (closed)
				{

					// Returns the value saved by OnSecureClientCloseConnection. If the close
					// happened without that event, it is still sbcrInternalError.
					return closeReason;
				}
				else
				{
					throw new InvalidOperationException("Socket not closed.");

				}
			}
		}

		/// <summary>
		/// Gets the extensions that are sent by the client.
		/// </summary>
		/// <remarks>
		/// <b>Extensions</b> property lists all TLS extensions that will be used by the client to negotiate
		/// additional features of the TLS channel.
		/// </remarks>
		public TElClientSSLExtensions Extensions
		{
			get
			{
				// The null check lets this property be read before Init has created the engine, in
				// which case it returns null.
				return sbClient == null ? null : sbClient.Extensions;
			}
		}

		/// <summary>
		/// Gets extensions sent by the peer (server).
		/// </summary>
		/// <remarks>
		/// This property lists all extensions that have been sent by the
		/// server during the TLS negotiation process.
		/// </remarks>
		public TElCustomSSLExtensions PeerExtensions
		{
			get
			{
				// Guarded in the same way as Extensions. The list only fills once the server's
				// extensions have been received.
				return sbClient == null ? null : sbClient.PeerExtensions;
			}
		}

		/// <summary>
		/// An event handler, called to inform the application of a remote certificate's validity state.
		/// </summary>
		/// <remarks>
		/// The event handler can be used to implement custom validation logic.
		/// </remarks>
		public event TSBCertificateValidateEvent OnCertificateValidate;

		/// <summary>
		/// An event handler, called to obtain the client certificate.
		/// </summary>
		/// <remarks>
		/// The event handler can be used to supply appropriate certificate and private
		/// key to the owner. The certificate will subsequently be sent to a peer
		/// upon request.
		/// </remarks>
		public event TSBCertificateNeededEvent OnCertificateNeeded;

		/// <summary>
		/// An extended event handler used to obtain the client certificate.
		/// </summary>
		/// <remarks>
		/// This event handler can be used to supply an appropriate certificate
		/// to the owner. The certificate will subsequently be sent to a peer
		/// upon request.
		/// </remarks>
		public event TSBCertificateNeededExEvent OnCertificateNeededEx;

		/// <summary>
		/// An event handler, called to choose the client certificate to use for client authentication.
		/// </summary>
		/// <remarks>
		/// The event handler can be used to select which certificate should be sent to the peer
		/// in case there are several certificates from which to choose.
		/// </remarks>
		public event TSBChooseCertificateEvent OnCertificateChoose;

		/// <summary>
		/// An event handler, called as soon as the ciphers are negotiated.
		/// </summary>
		public event TNotifyEvent OnCiphersNegotiated;

		/// <summary>
		/// An event handler that is called in case an error occurs.
		/// </summary>
		/// <remarks>
		/// This event lets you detect and react to errors happening on
		/// the SSL level.
		/// </remarks>
		public event TSBErrorEvent OnError;

		/// <summary>
		/// An event handler, called when certificate status data are received.
		/// </summary>
		/// <remarks>
		/// This event handler is used to notify the socket that status data for the server
		/// certificate has been received from the server.
		/// </remarks>
		public event TSBCertificateStatusEvent OnCertificateStatus;

		/// <summary>
		/// An event handler, called when TLS extensions are received.
		/// </summary>
		/// <remarks>
		/// This event handler is called when all TLS extensions sent by a
		/// server are received.
		/// </remarks>
		public event TSBExtensionsReceivedEvent OnExtensionsReceived;

		/// <summary>
		/// An event handler, called when a key for PSK is needed.
		/// </summary>
		/// <remarks>
		/// An event handler, called when a preshared symmetric key is needed
		/// to pass to the server.
		/// </remarks>
		public event TSBClientKeyNeededEvent OnKeyNeeded;


		/// <summary>
		/// An event handler, called when the server is requesting a renegotiation of the connection parameters.
		/// </summary>
		/// <remarks>
		/// On the event an application has basically two optinons:
		/// <list type="bullet">
		/// <item>Allow the second TLS handshake. In this case the SecureBlackbox socket will negotiate the
		/// new keys and ciphers and continue communication.</item>
		/// <item>Deny the second TLS handshake. In this case the SecureBlackbox socket will not response to
		/// the renegotiation request and will just proceed to normal processing.</item>
		/// </list>
		/// </remarks>
		public event TSBRenegotiationRequestEvent OnRenegotiationRequest;

		/// <summary>
		/// Prepares the object for another connection. The base state is reset first, then the
		/// close reason and error flag, while the engine and its settings are kept.
		/// </summary>
		protected override void Reset()
		{
			base.Reset();
			// Restores the default so that an old close reason cannot be reported for the new
			// connection.
			closeReason = TSBCloseReason.sbcrInternalError;
			errorOccured = false;
		}

		/// <summary>
		/// Builds the engine and wires every engine event to this class before anything can open a
		/// connection. That order means no callback is lost in the first handshake.
		/// </summary>
		protected override void Init()
		{
			base.Init();

			// The engine is created with a null argument.
			sbClient = new TElSecureClient(null);
			// Connection lifecycle and raw data events go to the base class hooks, which move
			// bytes between the engine and the transport.
			sbClient.OnOpenConnection += new TSBOpenConnectionEvent(OnSecureClientOpenConnection);
			sbClient.OnCloseConnection += new TSBCloseConnectionEvent(OnSecureClientCloseConnection);
			sbClient.OnData += new TSBDataEvent(OnSecureClientOnData);

			sbClient.OnSend += new TSBSendEvent(OnSecureClientSend);
			sbClient.OnReceive += new TSBReceiveEvent(OnSecureClientReceive);
			// Error and negotiation events update the fields that the wait loops check, and then
			// raise the matching public events.
			sbClient.OnError += new TSBErrorEvent(OnSecureClientError);
			sbClient.OnCiphersNegotiated += new TNotifyEvent(OnSecureClientCiphersNegotiated);
			// Certificate, key, extension and renegotiation events are only raised again as public
			// events, with this socket as sender.
			sbClient.OnCertificateValidate += new TSBCertificateValidateEvent(OnSecureClientCertificateValidate);
			sbClient.OnCertificateNeeded += new TSBCertificateNeededEvent(OnSecureClientCertificateNeeded);
			sbClient.OnCertificateNeededEx += new TSBCertificateNeededExEvent(OnSecureClientCertificateNeededEx);
			sbClient.OnCertificateChoose += new TSBChooseCertificateEvent(OnSecureClientCertificateChoose);
			sbClient.OnCertificateStatus += new TSBCertificateStatusEvent(OnSecureClientCertificateStatus);
			sbClient.OnExtensionsReceived += new TSBExtensionsReceivedEvent(OnSecureClientExtensionsReceived);
			sbClient.OnKeyNeeded += new TSBClientKeyNeededEvent(OnSecureClientKeyNeeded);
			sbClient.OnRenegotiationRequest += new TSBRenegotiationRequestEvent(OnSecureClientRenegotiationRequest);
			// SSL starts enabled, so a plain Connect begins with a handshake unless SSLEnabled is
			// later set to false.
			sbClient.Enabled = true;
			((TElSSLClass)sbClient).Versions = 15;
			// The engine starts with no error recorded.
			errorOccured = false;
		}

		protected override bool SSLErrorOccured()
		{
			// Lets the base class learn whether the engine has reported an error since the last
			// Reset or Init.
			return errorOccured;
		}

		private void OnSecureClientOpenConnection(object sender)
		{
			// Tells the base class that the handshake has completed. The wait loops end on the
			// opened flag, which they read from the base class.
			this.OnSecureOpenConnection();
		}

		private void OnSecureClientCloseConnection(object sender, TSBCloseReason reason)
		{
			// The reason is saved before the base class is notified, so a CloseReason read inside
			// that notification already returns the new value.
			this.closeReason = reason;
			this.OnSecureCloseConnection();
		}

		private void OnSecureClientOnData(object sender, byte[] buffer)
		{
			// Passes decrypted application data from the engine to the base class.
			this.OnSecureOnData(buffer);
		}

		private void OnSecureClientSend(object sender, byte[] buffer)
		{
			// Passes encrypted bytes produced by the engine to the base class to be sent over the
			// transport.
			this.OnSecureSend(buffer);
		}

		/// <summary>
		/// The engine asks for raw bytes to process. At most maxSize bytes go into the buffer, and
		/// written returns the count.
		/// </summary>
		private void OnSecureClientReceive(object sender, ref byte[] buffer, int maxSize, out int written)
		{
			// The array reference is passed on by value, so the base class fills the engine's
			// existing buffer in place. Replacing the array there would not reach the engine.
			this.OnSecureReceive(buffer, maxSize, out written);
		}

		private void OnSecureClientCiphersNegotiated(object sender)
		{
			// Set before the public event is raised, so a handler that checks this state sees the
			// negotiation as finished.
			this.ciphersRenegotiated = true;
			if (OnCiphersNegotiated != null)
				OnCiphersNegotiated(this);
		}

		private void OnSecureClientError(object sender, int errorCode, bool fatal, bool remote)
		{
			// Set for both fatal and non-fatal errors. Either kind stops the handshake wait loops.
			this.errorOccured = true;
			if (OnError != null)
				OnError(this, errorCode, fatal, remote);
		}

		private void OnSecureClientCertificateValidate(object sender, TElX509Certificate certificate, ref bool validate)
		{
			// With no subscriber, validate keeps whatever value the engine passed in.
			if (OnCertificateValidate != null)
				OnCertificateValidate(this, certificate, ref validate);
		}

		private void OnSecureClientCertificateNeeded(object sender, ref byte[] CertificateBuffer, ref int CertificateSize, ref byte[] PrivateKeyBuffer, ref int PrivateKeySize, TClientCertificateType ClientCertificateType)
		{
			// The handler can fill the certificate and private key buffers and their sizes, which
			// go back to the engine through the ref parameters.
			if (OnCertificateNeeded != null)
				OnCertificateNeeded(this, ref CertificateBuffer, ref CertificateSize, ref PrivateKeyBuffer, ref PrivateKeySize, ClientCertificateType);
		}

		private void OnSecureClientCertificateNeededEx(object sender, ref TElX509Certificate certificate)
		{
			// The handler can return a certificate object through the ref parameter instead of raw
			// buffers.
			if (OnCertificateNeededEx != null)
				OnCertificateNeededEx(this, ref certificate);
		}

		private void OnSecureClientCertificateChoose(object sender, TElX509Certificate[] Certificates, ref int CertificateIndex)
		{
			// CertificateIndex comes back through the ref parameter to select one of Certificates.
			// Without a subscriber the engine's own value stays.
			if (OnCertificateChoose != null)
				OnCertificateChoose(this, Certificates, ref CertificateIndex);
		}

		private void OnSecureClientRenegotiationRequest(object Sender, ref bool Allow)
		{
			// Allow comes back to the engine unchanged unless a subscriber sets it.
			if (OnRenegotiationRequest != null)
				OnRenegotiationRequest(this, ref Allow);
		}

		private void OnSecureClientKeyNeeded(object Sender, string Hint, ref string Identity, ref byte[] Key)
		{
			// Hint comes from the server. The handler returns the identity and the key bytes
			// through the ref parameters.
			if (OnKeyNeeded != null)
				OnKeyNeeded(this, Hint, ref Identity, ref Key);
		}

		private void OnSecureClientExtensionsReceived(object Sender)
		{
			// Raised once all of the server's extensions have been received, so PeerExtensions can
			// be read inside the handler.
			if (OnExtensionsReceived != null)
				OnExtensionsReceived(this);
		}

		private void OnSecureClientCertificateStatus(object Sender, TSBCertificateStatusType StatusType, byte[] Data)
		{
			// StatusType says how the status bytes in Data are encoded.
			if (OnCertificateStatus != null)
				OnCertificateStatus(this, StatusType, Data);
		}

		/// <summary>
		/// Connects to a remote host.
		/// </summary>
		/// <param name="remoteEP"></param>
		public void Connect(EndPoint remoteEP)
		{
			// Connects through the base class connection logic, which uses the engine through the
			// Open and DataAvailable overrides.
			this.InnerConnect(remoteEP);
		}

		/// <summary>
		/// Initiates an asynchronous request for a remote host connection.
		/// </summary>
		/// <param name="remoteEP"></param>
		/// <param name="callback"></param>
		/// <param name="state"></param>
		/// <returns></returns>
		public IAsyncResult BeginConnect(EndPoint remoteEP, AsyncCallback callback, Object state)
		{
			// Returns the base class IAsyncResult. EndConnect must be given the same object to
			// finish.
			return this.InnerBeginConnect(remoteEP, callback, state);
		}

		/// <summary>
		/// Ends a pending asynchronous connection request.
		/// </summary>
		/// <param name="asyncResult"></param>
		public void EndConnect(IAsyncResult asyncResult)
		{
			// Completes the connection started by BeginConnect.
			base.InnerEndConnect(asyncResult);
		}

		/// <summary>
		/// Shuts down the SSL connection.
		/// </summary>
		/// <remarks>
		/// This method shuts down the SSL connection.
		/// </remarks>
		/// <param name="Silent"></param>
		public override void Close(bool Silent)
		{
			// Silent is stored in fSilentClose for the base class before the engine is told to
			// close.
			this.fSilentClose = Silent;
			// How the engine closes depends on Silent. Its close event then records the reason in
			// OnSecureClientCloseConnection.
			sbClient.Close(Silent);
		}

		protected override void Open()
		{
			// Starts the handshake in the engine. Progress then depends on DataAvailable being
			// called as bytes arrive.
			sbClient.Open();
		}

		protected override void DataAvailable()
		{
			// The engine pulls raw bytes through OnSecureClientReceive and pushes any decrypted
			// data out through OnSecureClientOnData.
			sbClient.DataAvailable();
		}

		protected override void SendData(byte[] buffer)
		{
			// Plain data goes in here, and encrypted records come out through OnSecureClientSend.
			sbClient.SendData(buffer);
		}

		/// <summary>
		/// Blocks until the first handshake finishes. CallOpen is false when the caller has already
		/// started the handshake and only needs the wait.
		/// </summary>
		protected void IntOpenSSLSession(bool CallOpen)
		{
			if (CallOpen)
				this.Open();
			int StartTime = Environment.TickCount;
			// The same polling pattern as renegotiation: one-second polls, feeding the engine, a
			// handshakeTimeout check in milliseconds, and a yield on each pass.
			while (!opened && !closed && !errorOccured)
			{
				if (transport.Poll(1000000, SelectMode.SelectRead))
				{
					this.DataAvailable();
				}

				// A timeout closes the socket silently. The loop then sees closed and ends, and
				// the check below throws.
				if (handshakeTimeout != 0 && Environment.TickCount - StartTime > handshakeTimeout)
					this.Close(true);

				System.Threading.Thread.Sleep(0);
			}


			// Close, timeout and engine error all leave opened false, so every failure is reported
			// with the same exception.
			if (!opened)
			{
				throw new Exception("SSL handshake failure");
			}
		}

		/// <summary>
		/// Opens an SSL channel explicitly.
		/// </summary>
		/// <remarks>
		/// This method opens an SSL channel and waits until the TLS negotiation is complete,
		/// so that the local and peer certificates can be examined before any data is exchanged.
		/// </remarks>
		public void OpenSSLSession()
		{
			// Starts the handshake and waits for it on the transport, so certificates can be
			// checked when this returns.
			IntOpenSSLSession(true);
		}
	}
}
