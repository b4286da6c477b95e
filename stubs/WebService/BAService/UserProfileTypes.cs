// Stand-in for the user profiles of the BA web service's generated client: the server can't be had
// here.

namespace DalnoVan.WebService.BAService
{
    /// <summary>
    /// The kinds of user profile.
    /// </summary>
    public enum UserProfileTypes
    {
        Home,
        Business
    }
}
