using Elements = VELVENEX.Configuration.ConfigFileElements;

namespace Legislator.Configuration.Models
{
    /// <summary>
    /// Login to the office mailbox (UPE): element Autologin of the configuration file, read and
    /// written by VELVENEX.Configuration's AutoLoginData (the password is kept encrypted).
    /// </summary>
    public class UpeLoginData
    {
        public UpeLoginData(Elements.AutoLoginData data)
        {
            this.Data = data;
        }

        public Elements.AutoLoginData Data { get; private set; }

        public string Login { get { return Data.Login; } set { Data.Login = value; } }
        public string Password { get { return Data.Password; } set { Data.Password = value; } }
        public bool UseAutologin { get { return Data.UseAutologin; } set { Data.UseAutologin = value; } }
        public bool UseLogin { get { return Data.UseLogin; } set { Data.UseLogin = value; } }
    }
}
