// Stand-in for the BestHTTP library: the authentication type Credentials uses.
namespace BestHTTP.Authentication
{
	public enum AuthenticationTypes { Unknown }
}
