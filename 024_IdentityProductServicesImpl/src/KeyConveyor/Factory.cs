/*
 * Creates an ActivationKeyConveyor and runs Init on it before returning it, so callers never
 * receive an uninitialised conveyor.
 */
using Identity.Product.Services.Interfaces;
using Identity.Product.Services.Model;

namespace Identity.Product.Services.Impl.KeyConveyor
{
    internal static class Factory
    {
        public static IKeyConveyor GetKeyConveyor(ProductData product, UserProfile profile, IHttpClientFactory httpClientFactory)
        {
            var c = new ActivationKeyConveyor();
            c.Init(product, profile, httpClientFactory);
            return c;
        }
    }
}
