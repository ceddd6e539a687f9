using static Identity.Product.Services.AccountController;

namespace Identity.Product.Services.Impl
{
    /// <summary>
    /// The server environment and sign-in service the controller was built for; the server URI tables read them.
    /// </summary>
    internal static class Settings
    {
        public static ServerEnum Server { get; set; } = ServerEnum.Live;
        public static AuthServiceProvider AuthServiceProvider { get; set; } = AuthServiceProvider.Auth0;
    }
}
