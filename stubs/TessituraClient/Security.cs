// Stand-in for the security types of Tessitura's client library, which no package registry serves.
namespace Tessitura.Service.Client.Security
{
    public class UserCredentials
    {
        private readonly string userName, userGroup, machine, password;

        public UserCredentials(string userName, string userGroup, string machine, string password)
        {
            this.userName = userName;
            this.userGroup = userGroup;
            this.machine = machine;
            this.password = password;
        }

        // The form that the server expects inside HTTP Basic authentication.
        public override string ToString()
        {
            return userName + ":" + userGroup + ":" + machine + ":" + password;
        }
    }

    public class AuthenticationRequest
    {
        public string UserName { get; set; }
        public string UserGroup { get; set; }
        public string Password { get; set; }
    }

    public class AuthenticationResponse
    {
    }
}
