using System;

namespace VELVENEX.Editor.Services
{
	/// <summary>
	/// JoinServiceProxy
	/// </summary>
	public class JoinServiceProxy
	{
		/// <summary>
		/// Токен доступа текущего сеанса
		/// </summary>
		private Guid token;

		private DALDADOR.Services.JoinService.JoinServiceClient proxy;
		private static JoinServiceProxy instance;

		/// <summary>
		/// SOLLALORServiceAddress
		/// </summary>
		public static string SOLLALORServiceAddress
		{
			get
			{
				try
				{
					// если соединения нет, то можно не анализировать значение свойства
					if (instance != null && instance.IsConnected)
						return instance.proxy.Endpoint.Address.Uri.ToString();
				}
				catch
				{
				}
				// A failure while reading the address also yields an empty string.
				return string.Empty;
			}
		}

		#region Singleton

		/// <summary>
		/// Соединение с сервером 
		/// </summary>
		static public JoinServiceProxy Instance
		{
			get
			{
				// If the constructor throws, instance stays null, so the next access tries to log
				// in again.
				if (instance == null)
				{
					instance = new JoinServiceProxy();
					// Raised only when the single instance is first created; handlers added later
					// are not told.
					if (instance.IsConnected && ServiceConnected != null)
					{
						ServiceConnected(instance, EventArgs.Empty);
					}
				}
				return instance;
			}
		}

		#endregion

		/// <summary>
		/// Проверка, есть ли активное соединение
		/// </summary>
		public bool IsConnected
		{
			// Only a successful join sets the token, so an empty token means no session.
			get { return token != Guid.Empty; }
		}

		/// <summary>
		/// Бэк находится на локальной машине
		/// </summary>
		public bool IsLocal
		{
			get;
			private set;
		}

		/// <summary>
		/// Соединение активно
		/// </summary>
		static public event EventHandler ServiceConnected;

		/// <summary>
		/// создание прокси для соединения
		/// </summary>
		private JoinServiceProxy()
		{
			Initialize();
		}

		/// <summary>
		/// установить соединение, если оно не установлено
		/// </summary>
		private void Initialize()
		{
			proxy = new DALDADOR.Services.JoinService.JoinServiceClient();

			// подключиться, если еще нет токена
			if (token == Guid.Empty)
			{
				//определяем название базы
				var config = Configuration.ConfigFile.GetRegistrationData();
				var login = Configuration.ConfigFile.GetAutoLoginData();
				var joinResult = proxy.Join(2, config.DbName, login.Login, login.EncryptedPassword);
				if (!joinResult.Success)
				{
					// The exception text is used only when the server message is empty.
					if (!String.IsNullOrEmpty(joinResult.Message))
						throw new Exception(joinResult.Message);
					throw new Exception(joinResult.Exception);
				}

				token = joinResult.Value;
				IsLocal = joinResult.IsLocal;

				// The other proxies share this session token.
				FileTransferServiceFactory.Initialize(token);
				new LegalActsServiceProxy(token);
				new OrganizationalStructureServiceProxy(token);
			}
		}
	}
}
